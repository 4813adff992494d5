/*
 * Role rows are loaded by RoleID or by condition, and saved only through an overload that takes
 * the caller's transaction and connection.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class Roles : DataAccessBase<RoleData>
    {
        public Roles() : base("Role")
        {
        }

        public RoleData LoadRoleByRoleID(string id)
        {
            return LoadByID("RoleID", id);
        }

        public RoleData LoadRoleByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateRole(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
