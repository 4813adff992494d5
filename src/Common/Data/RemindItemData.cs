/*
 * Creates a DataSet containing one RemindItem table made of two string columns, RemindItemID and
 * Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class RemindItemData : DataSet
    {
        public RemindItemData()
        {
            DataTable table = Tables.Add("RemindItem");
            table.Columns.Add("RemindItemID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
