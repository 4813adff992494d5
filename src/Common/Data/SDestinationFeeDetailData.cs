/*
 * Builds a DataSet with one SDestinationFeeDetail table of four string columns; SDestinationFeeID
 * and Destination repeat the names of columns in SDestinationFeeData's table beside the row's own
 * ID and memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SDestinationFeeDetailData : DataSet
    {
        public SDestinationFeeDetailData()
        {
            DataTable table = Tables.Add("SDestinationFeeDetail");
            table.Columns.Add("SDestinationFeeDetailID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("SDestinationFeeID", typeof(string));
            table.Columns.Add("Destination", typeof(string));
        }
    }
}
