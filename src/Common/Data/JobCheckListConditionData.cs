/*
 * Defines a DataSet with one empty JobCheckListCondition table whose only column is the string
 * JobCheckListConditionID.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class JobCheckListConditionData : DataSet
    {
        public JobCheckListConditionData()
        {
            DataTable table = Tables.Add("JobCheckListCondition");
            table.Columns.Add("JobCheckListConditionID", typeof(string));
        }
    }
}
