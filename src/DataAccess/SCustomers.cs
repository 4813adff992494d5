/*
 * Typed access to SCustomer rows: lookup by SCustomerID or by condition, and saves either on their
 * own or inside the caller's transaction and connection.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SCustomers : DataAccessBase<SCustomerData>
    {
        public SCustomers() : base("SCustomer")
        {
        }

        public SCustomerData LoadSCustomerBySCustomerID(string id)
        {
            return LoadByID("SCustomerID", id);
        }

        public SCustomerData LoadSCustomerByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSCustomer(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Both tx and conn come from the caller and are forwarded unchanged.
        /// </summary>
        public bool UpdateSCustomer(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
