/*
 * Creates a DataSet whose only table, DataHistory, has nine string columns: an ID, three keys, the
 * item name, old and new values, UpdateTime and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class DataHistoryData : DataSet
    {
        public DataHistoryData()
        {
            // No primary key is set, so rows that share a DataHistoryID are all kept.
            DataTable table = Tables.Add("DataHistory");
            table.Columns.Add("DataHistoryID", typeof(string));
            table.Columns.Add("Key1", typeof(string));
            table.Columns.Add("Key2", typeof(string));
            table.Columns.Add("Key3", typeof(string));
            table.Columns.Add("ItemName", typeof(string));
            table.Columns.Add("OldValue", typeof(string));
            table.Columns.Add("NewValue", typeof(string));
            table.Columns.Add("UpdateTime", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
