/*
 * Creates a DataSet with one empty IDConfig table of four string columns: IDConfigID, IDName,
 * ConfigContent and Memo. Callers fill the rows.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class IDConfigData : DataSet
    {
        public IDConfigData()
        {
            DataTable table = Tables.Add("IDConfig");
            table.Columns.Add("IDConfigID", typeof(string));
            table.Columns.Add("IDName", typeof(string));
            table.Columns.Add("ConfigContent", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
