/*
 * Defines a DataSet with one empty JobCheckListDef table holding a single string column,
 * JobCheckListDefID.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class JobCheckListDefData : DataSet
    {
        public JobCheckListDefData()
        {
            DataTable table = Tables.Add("JobCheckListDef");
            table.Columns.Add("JobCheckListDefID", typeof(string));
        }
    }
}
