/*
 * Builds a DataSet with one ReadFlag table holding just two string columns, the ReadFlagID and a
 * memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class ReadFlagData : DataSet
    {
        public ReadFlagData()
        {
            DataTable table = Tables.Add("ReadFlag");
            table.Columns.Add("ReadFlagID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
