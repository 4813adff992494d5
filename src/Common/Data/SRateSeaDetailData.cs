/*
 * Creates a DataSet holding one SRateSeaDetail table with two string columns, SRateSeaDetailID and
 * Memo, and no rows until filled.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SRateSeaDetailData : DataSet
    {
        public SRateSeaDetailData()
        {
            DataTable table = Tables.Add("SRateSeaDetail");
            table.Columns.Add("SRateSeaDetailID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
