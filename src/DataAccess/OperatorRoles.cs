/*
 * Wraps DataAccessBase for OperatorRole records, adding the name "OperatorRole" and key name
 * "OperatorRoleID" and otherwise forwarding arguments.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class OperatorRoles : DataAccessBase<OperatorRoleData>
    {
        public OperatorRoles() : base("OperatorRole")
        {
        }

        public OperatorRoleData LoadOperatorRoleByOperatorRoleID(string id)
        {
            return LoadByID("OperatorRoleID", id);
        }

        public OperatorRoleData LoadOperatorRoleByCondition(string condition)
        {
            // Condition passed through unchanged.
            return LoadByCondition(condition);
        }

        public bool UpdateOperatorRole(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Overload for updates with a caller's SqlTransaction and SqlConnection, both forwarded as
        /// given.
        /// </summary>
        public bool UpdateOperatorRole(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
