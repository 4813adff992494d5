/*
 * Defines a DataSet with one empty KBControl table holding two string columns, KBControlID and
 * Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class KBControlData : DataSet
    {
        public KBControlData()
        {
            DataTable table = Tables.Add("KBControl");
            table.Columns.Add("KBControlID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
