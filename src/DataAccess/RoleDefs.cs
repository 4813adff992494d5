/*
 * Handles the RoleDef table with only a condition lookup and a save that needs the caller's
 * transaction and connection; there is no lookup by ID.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class RoleDefs : DataAccessBase<RoleDefData>
    {
        public RoleDefs() : base("RoleDef")
        {
        }

        public RoleDefData LoadRoleDefByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateRoleDef(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
