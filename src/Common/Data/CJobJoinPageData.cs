/*
 * Defines a CJobJoinPage table whose rows point to a CJob through CJobID, carrying only their own
 * ID and a Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CJobJoinPageData : DataSet
    {
        public CJobJoinPageData()
        {
            DataTable table = Tables.Add("CJobJoinPage");
            table.Columns.Add("CJobJoinPageID", typeof(string));
            table.Columns.Add("CJobID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
