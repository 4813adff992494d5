/*
 * Provides a DataSet with one empty OperatorRole table of four string columns: its own ID, an
 * OperatorID, a RoleID and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class OperatorRoleData : DataSet
    {
        public OperatorRoleData()
        {
            DataTable table = Tables.Add("OperatorRole");
            table.Columns.Add("OperatorRoleID", typeof(string));
            table.Columns.Add("OperatorID", typeof(string));
            table.Columns.Add("RoleID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
