/*
 * Builds a DataSet with one empty Notice table of fifteen columns. IsNeedGrand is bool, CreateTime
 * is DateTime, and the others are strings, including Title, Content and four Attribute columns.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class NoticeData : DataSet
    {
        public NoticeData()
        {
            DataTable table = Tables.Add("Notice");
            table.Columns.Add("NoticeID", typeof(string));
            table.Columns.Add("OperatorID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("NoticeTypeID", typeof(string));
            table.Columns.Add("NoticeStatusID", typeof(string));
            table.Columns.Add("Title", typeof(string));
            table.Columns.Add("Content", typeof(string));
            // The four Attribute columns are plain strings with no constraint, and this class does
            // not define what each one holds.
            table.Columns.Add("Attribute1", typeof(string));
            table.Columns.Add("Attribute2", typeof(string));
            table.Columns.Add("Attribute3", typeof(string));
            table.Columns.Add("Attribute4", typeof(string));
            table.Columns.Add("IsNeedGrand", typeof(bool));
            table.Columns.Add("Creator", typeof(string));
            table.Columns.Add("CreateTime", typeof(DateTime));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
