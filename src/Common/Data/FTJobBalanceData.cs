/*
 * Provides a DataSet with one empty FTJobBalance table of five string columns. Beside its ID and
 * Memo, it holds AccountID, BranchID and FTJobID.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class FTJobBalanceData : DataSet
    {
        public FTJobBalanceData()
        {
            DataTable table = Tables.Add("FTJobBalance");
            table.Columns.Add("FTJobBalanceID", typeof(string));
            table.Columns.Add("AccountID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("FTJobID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
