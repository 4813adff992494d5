/*
 * Defines a DataSet with one empty HKEDispatch table of three string columns: HKEDispatchID,
 * BranchID and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class HKEDispatchData : DataSet
    {
        public HKEDispatchData()
        {
            DataTable table = Tables.Add("HKEDispatch");
            table.Columns.Add("HKEDispatchID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
