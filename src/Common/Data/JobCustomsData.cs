/*
 * Provides a DataSet with one empty JobCustoms table of three string columns: JobCustomsID, JobID
 * and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class JobCustomsData : DataSet
    {
        public JobCustomsData()
        {
            DataTable table = Tables.Add("JobCustoms");
            table.Columns.Add("JobCustomsID", typeof(string));
            table.Columns.Add("JobID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
