/*
 * Defines a CodeTableMng table containing only a CodeTableMngID string and a Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CodeTableMngData : DataSet
    {
        public CodeTableMngData()
        {
            DataTable table = Tables.Add("CodeTableMng");
            table.Columns.Add("CodeTableMngID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
