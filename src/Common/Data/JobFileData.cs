/*
 * Creates a DataSet with one empty JobFile table of seven string columns: its ID, JobID, the type
 * and catalog IDs, FileNo, TlxReleaseNo and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class JobFileData : DataSet
    {
        public JobFileData()
        {
            DataTable table = Tables.Add("JobFile");
            table.Columns.Add("JobFileID", typeof(string));
            table.Columns.Add("JobID", typeof(string));
            table.Columns.Add("JobFileTypeID", typeof(string));
            table.Columns.Add("JobFileCatalogID", typeof(string));
            table.Columns.Add("FileNo", typeof(string));
            table.Columns.Add("TlxReleaseNo", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
