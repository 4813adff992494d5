/*
 * Builds a DataSet whose single DataHistoryConfig table starts empty with nine columns. IsCode is
 * a bool and every other column is a string, and callers fill the rows after construction.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class DataHistoryConfigData : DataSet
    {
        public DataHistoryConfigData()
        {
            DataTable table = Tables.Add("DataHistoryConfig");
            table.Columns.Add("DataHistoryConfigID", typeof(string));
            table.Columns.Add("Key1", typeof(string));
            table.Columns.Add("ItemName", typeof(string));
            table.Columns.Add("ItemDisplayName", typeof(string));
            // IsCode accepts true, false or DBNull; a value that cannot be converted to bool is
            // rejected when the cell is set.
            table.Columns.Add("IsCode", typeof(bool));
            table.Columns.Add("CodeTableName", typeof(string));
            table.Columns.Add("IDColumnName", typeof(string));
            table.Columns.Add("ValueColumnName", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
