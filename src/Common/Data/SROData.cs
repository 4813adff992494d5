/*
 * Builds a DataSet with one SRO table holding two string columns, SROID and Memo, empty at first.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SROData : DataSet
    {
        public SROData()
        {
            DataTable table = Tables.Add("SRO");
            table.Columns.Add("SROID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
