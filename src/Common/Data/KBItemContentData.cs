/*
 * Defines a DataSet with one empty KBItemContent table holding two string columns, KBItemContentID
 * and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class KBItemContentData : DataSet
    {
        public KBItemContentData()
        {
            DataTable table = Tables.Add("KBItemContent");
            table.Columns.Add("KBItemContentID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
