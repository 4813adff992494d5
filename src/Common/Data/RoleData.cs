/*
 * Builds a DataSet with one Role table of six string columns: RoleID, three name columns suffixed
 * CN, EN and BIG, a description and a memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class RoleData : DataSet
    {
        public RoleData()
        {
            DataTable table = Tables.Add("Role");
            table.Columns.Add("RoleID", typeof(string));
            table.Columns.Add("RoleNameCN", typeof(string));
            table.Columns.Add("RoleNameEN", typeof(string));
            table.Columns.Add("RoleNameBIG", typeof(string));
            table.Columns.Add("RoleDesc", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
