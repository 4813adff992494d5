/*
 * Builds a DataSet with one SFreightIssue table holding two string columns, the SFreightIssueID
 * and a memo, initially empty.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SFreightIssueData : DataSet
    {
        public SFreightIssueData()
        {
            DataTable table = Tables.Add("SFreightIssue");
            table.Columns.Add("SFreightIssueID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
