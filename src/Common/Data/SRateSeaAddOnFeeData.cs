/*
 * Creates a DataSet with one SRateSeaAddOnFee table of three string columns; its SRateSeaDetailID
 * column shares its name with the ID column of SRateSeaDetailData's table.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SRateSeaAddOnFeeData : DataSet
    {
        public SRateSeaAddOnFeeData()
        {
            DataTable table = Tables.Add("SRateSeaAddOnFee");
            table.Columns.Add("SRateSeaAddOnFeeID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("SRateSeaDetailID", typeof(string));
        }
    }
}
