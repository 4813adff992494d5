/*
 * Reads and saves OrderFormBalance rows by forwarding every call to the shared generic base, which
 * the constructor binds to that table name.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class OrderFormBalances : DataAccessBase<OrderFormBalanceData>
    {
        public OrderFormBalances() : base("OrderFormBalance")
        {
        }

        public OrderFormBalanceData LoadOrderFormBalanceByOrderFormBalanceID(string id)
        {
            return LoadByID("OrderFormBalanceID", id);
        }

        public OrderFormBalanceData LoadOrderFormBalanceByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateOrderFormBalance(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Same save, but the caller's transaction and connection are handed to the base so this
        /// write can share them with other writes.
        /// </summary>
        public bool UpdateOrderFormBalance(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
