/*
 * Provides a DataSet with one empty JobTruck table of four string columns: JobTruckID, JobID,
 * JobTruckStatusID and Memo. JobGoodsData has a JobTruckID column of the same name.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class JobTruckData : DataSet
    {
        public JobTruckData()
        {
            DataTable table = Tables.Add("JobTruck");
            table.Columns.Add("JobTruckID", typeof(string));
            table.Columns.Add("JobID", typeof(string));
            table.Columns.Add("JobTruckStatusID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
