/*
 * Defines a CodeTableMngDetail table of two string columns, CodeTableMngDetailID and Memo. No
 * relation ties it to CodeTableMng.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CodeTableMngDetailData : DataSet
    {
        public CodeTableMngDetailData()
        {
            DataTable table = Tables.Add("CodeTableMngDetail");
            table.Columns.Add("CodeTableMngDetailID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
