/*
 * Defines a DataSet with one empty HelperCode table holding two string columns, HelperCodeID and
 * Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class HelperCodeData : DataSet
    {
        public HelperCodeData()
        {
            DataTable table = Tables.Add("HelperCode");
            table.Columns.Add("HelperCodeID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
