/*
 * Creates a DataSet with one empty JobLog table of five columns: string IDs and Memo, a bool
 * IsPublic and a DateTime OperateTime.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class JobLogData : DataSet
    {
        public JobLogData()
        {
            DataTable table = Tables.Add("JobLog");
            table.Columns.Add("JobLogID", typeof(string));
            table.Columns.Add("JobID", typeof(string));
            table.Columns.Add("IsPublic", typeof(bool));
            table.Columns.Add("OperateTime", typeof(DateTime));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
