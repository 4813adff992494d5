/*
 * HKEOrder records are loaded and updated through DataAccessBase; this class only fixes the name
 * "HKEOrder" and the key name "HKEOrderID".
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class HKEOrders : DataAccessBase<HKEOrderData>
    {
        public HKEOrders() : base("HKEOrder")
        {
        }

        public HKEOrderData LoadHKEOrderByHKEOrderID(string id)
        {
            return LoadByID("HKEOrderID", id);
        }

        public HKEOrderData LoadHKEOrderByCondition(string condition)
        {
            // The condition string is passed on exactly as received.
            return LoadByCondition(condition);
        }

        public bool UpdateHKEOrder(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Takes the caller's transaction and connection.
        /// </summary>
        public bool UpdateHKEOrder(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
