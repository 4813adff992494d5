/*
 * Provides a DataSet with one empty JobCoPrincipal table of three string columns:
 * JobCoPrincipalID, JobID and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class JobCoPrincipalData : DataSet
    {
        public JobCoPrincipalData()
        {
            DataTable table = Tables.Add("JobCoPrincipal");
            table.Columns.Add("JobCoPrincipalID", typeof(string));
            table.Columns.Add("JobID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
