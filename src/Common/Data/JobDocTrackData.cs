/*
 * Creates a DataSet with one empty JobDocTrack table of five string columns. They hold an ID, the
 * JobID, a document title and number, and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class JobDocTrackData : DataSet
    {
        public JobDocTrackData()
        {
            DataTable table = Tables.Add("JobDocTrack");
            table.Columns.Add("JobDocTrackID", typeof(string));
            table.Columns.Add("JobID", typeof(string));
            table.Columns.Add("JobDocTitle", typeof(string));
            table.Columns.Add("JobDocNo", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
