/*
 * Defines a DataSet with one empty JobCheckList table holding a single string column,
 * JobCheckListID.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class JobCheckListData : DataSet
    {
        public JobCheckListData()
        {
            DataTable table = Tables.Add("JobCheckList");
            table.Columns.Add("JobCheckListID", typeof(string));
        }
    }
}
