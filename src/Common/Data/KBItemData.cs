/*
 * Defines a DataSet with one empty KBItem table holding two string columns, KBItemID and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class KBItemData : DataSet
    {
        public KBItemData()
        {
            DataTable table = Tables.Add("KBItem");
            table.Columns.Add("KBItemID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
