/*
 * Provides SCustomerContact reads and writes through the generic base, with a transactional save
 * overload for use alongside other saves in one transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SCustomerContacts : DataAccessBase<SCustomerContactData>
    {
        public SCustomerContacts() : base("SCustomerContact")
        {
        }

        public SCustomerContactData LoadSCustomerContactBySCustomerContactID(string id)
        {
            return LoadByID("SCustomerContactID", id);
        }

        /// <summary>
        /// The condition string is handed to the base as it is; this class adds no checks or
        /// quoting.
        /// </summary>
        public SCustomerContactData LoadSCustomerContactByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSCustomerContact(DataSet data)
        {
            return Update(data);
        }

        public bool UpdateSCustomerContact(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
