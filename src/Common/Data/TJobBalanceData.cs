/*
 * Builds a DataSet with one TJobBalance table of five string columns: its own ID, AccountID,
 * BalanceStatusID, a memo, and TJobID, named like TJobData's ID column.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class TJobBalanceData : DataSet
    {
        public TJobBalanceData()
        {
            DataTable table = Tables.Add("TJobBalance");
            table.Columns.Add("TJobBalanceID", typeof(string));
            table.Columns.Add("AccountID", typeof(string));
            table.Columns.Add("BalanceStatusID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("TJobID", typeof(string));
        }
    }
}
