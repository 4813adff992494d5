/*
 * Creates a DataSet with one empty Operator table of six columns. OperatorID, PasswdHash,
 * PasswdSalt, BranchID and Memo are strings, and ExpTime is a DateTime.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class OperatorData : DataSet
    {
        public OperatorData()
        {
            DataTable table = Tables.Add("Operator");
            table.Columns.Add("OperatorID", typeof(string));
            table.Columns.Add("PasswdHash", typeof(string));
            table.Columns.Add("PasswdSalt", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("ExpTime", typeof(DateTime));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
