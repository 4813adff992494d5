/*
 * Defines a ConsolFile table of entries tied to a Consol by ConsolID, each with a FileNo and Memo.
 * The constants mirror the table and key-column names.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class ConsolFileData : DataSet
    {
        public const string CONSOLFILE_TABLE = "ConsolFile";
        public const string CONSOLFILEID_FIELD = "ConsolFileID";

        public ConsolFileData()
        {
            DataTable table = Tables.Add("ConsolFile");
            table.Columns.Add("ConsolFileID", typeof(string));
            table.Columns.Add("ConsolID", typeof(string));
            table.Columns.Add("FileNo", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
