/*
 * Defines a DataSet with one empty FileConfig table holding two string columns, FileConfigID and
 * Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class FileConfigData : DataSet
    {
        public FileConfigData()
        {
            DataTable table = Tables.Add("FileConfig");
            table.Columns.Add("FileConfigID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
