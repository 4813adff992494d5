/*
 * Defines a DataSet with one empty FTJob table of three string columns: FTJobID, BranchID and
 * Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class FTJobData : DataSet
    {
        public FTJobData()
        {
            DataTable table = Tables.Add("FTJob");
            table.Columns.Add("FTJobID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
