/*
 * Empty DataSet with one table, VSRO, whose two string columns hold an ID and a memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class VSROData : DataSet
    {
        public VSROData()
        {
            DataTable table = Tables.Add("VSRO");
            table.Columns.Add("SROID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
