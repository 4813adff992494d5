/*
 * Defines a DataSet with one empty JobAgentAcct table holding two string columns, JobAgentAcctID
 * and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class JobAgentAcctData : DataSet
    {
        public JobAgentAcctData()
        {
            DataTable table = Tables.Add("JobAgentAcct");
            table.Columns.Add("JobAgentAcctID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
