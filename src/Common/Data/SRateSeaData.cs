/*
 * Builds a DataSet with one SRateSea table of two string columns; with no primary key, duplicate
 * SRateSeaID values are accepted.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SRateSeaData : DataSet
    {
        public SRateSeaData()
        {
            DataTable table = Tables.Add("SRateSea");
            table.Columns.Add("SRateSeaID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
