/*
 * Provides a DataSet with one empty JobAgentAcctBalance table of three string columns: its own ID,
 * JobAgentAcctID and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class JobAgentAcctBalanceData : DataSet
    {
        public JobAgentAcctBalanceData()
        {
            DataTable table = Tables.Add("JobAgentAcctBalance");
            table.Columns.Add("JobAgentAcctBalanceID", typeof(string));
            table.Columns.Add("JobAgentAcctID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
