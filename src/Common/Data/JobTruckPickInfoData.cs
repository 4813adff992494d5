/*
 * Provides a DataSet with one empty JobTruckPickInfo table of three string columns: its own ID, a
 * JobTruckID and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class JobTruckPickInfoData : DataSet
    {
        public JobTruckPickInfoData()
        {
            DataTable table = Tables.Add("JobTruckPickInfo");
            table.Columns.Add("JobTruckPickInfoID", typeof(string));
            table.Columns.Add("JobTruckID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
