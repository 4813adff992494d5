/*
 * Creates a DataSet with one SROLog table of three string columns, including SROID, named like the
 * ID column of SROData's table.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SROLogData : DataSet
    {
        public SROLogData()
        {
            DataTable table = Tables.Add("SROLog");
            table.Columns.Add("SROLogID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("SROID", typeof(string));
        }
    }
}
