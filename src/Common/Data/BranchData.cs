/*
 * Defines a Branch table in which each row ties a BranchID to a CoagentID and an AccountBranchID,
 * plus a Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class BranchData : DataSet
    {
        public BranchData()
        {
            DataTable table = Tables.Add("Branch");
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("CoagentID", typeof(string));
            table.Columns.Add("AccountBranchID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
