/*
 * Defines a ConsolLog table of entries tied to a Consol by ConsolID, each with a DateTime
 * OperateTime and a Memo. Constants name the table and key column.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class ConsolLogData : DataSet
    {
        public const string CONSOLLOG_TABLE = "ConsolLog";
        public const string CONSOLLOGID_FIELD = "ConsolLogID";

        public ConsolLogData()
        {
            DataTable table = Tables.Add("ConsolLog");
            table.Columns.Add("ConsolLogID", typeof(string));
            table.Columns.Add("ConsolID", typeof(string));
            table.Columns.Add("OperateTime", typeof(DateTime));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
