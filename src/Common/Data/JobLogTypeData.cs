/*
 * Defines a DataSet with one empty JobLogType table holding two string columns, JobLogTypeID and
 * Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class JobLogTypeData : DataSet
    {
        public JobLogTypeData()
        {
            DataTable table = Tables.Add("JobLogType");
            table.Columns.Add("JobLogTypeID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
