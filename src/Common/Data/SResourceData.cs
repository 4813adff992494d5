/*
 * Builds a DataSet with one SResource table of two string columns, SResourceID and Memo, starting
 * with no rows.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SResourceData : DataSet
    {
        public SResourceData()
        {
            DataTable table = Tables.Add("SResource");
            table.Columns.Add("SResourceID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
