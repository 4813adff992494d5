/*
 * Builds a DataSet with one SDestinationFee table of three string columns: SDestinationFeeID, a
 * memo and a Destination value.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SDestinationFeeData : DataSet
    {
        public SDestinationFeeData()
        {
            DataTable table = Tables.Add("SDestinationFee");
            table.Columns.Add("SDestinationFeeID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("Destination", typeof(string));
        }
    }
}
