/*
 * Creates a DataSet with one RoleDef table whose three string columns place a RoleID beside a
 * SecuObjID under the row's own RoleDefID.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class RoleDefData : DataSet
    {
        public RoleDefData()
        {
            DataTable table = Tables.Add("RoleDef");
            table.Columns.Add("RoleDefID", typeof(string));
            table.Columns.Add("RoleID", typeof(string));
            table.Columns.Add("SecuObjID", typeof(string));
        }
    }
}
