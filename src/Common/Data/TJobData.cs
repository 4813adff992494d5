/*
 * Builds a DataSet with one TJob table of seven string columns: TJobID, BLNo, BranchID, GoodsName,
 * and status, transit-type and truck-source ID columns. No primary key is set.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class TJobData : DataSet
    {
        public TJobData()
        {
            DataTable table = Tables.Add("TJob");
            table.Columns.Add("TJobID", typeof(string));
            table.Columns.Add("BLNo", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("GoodsName", typeof(string));
            table.Columns.Add("TJobStatusID", typeof(string));
            table.Columns.Add("TTransitTypeID", typeof(string));
            table.Columns.Add("TTruckSourceID", typeof(string));
        }
    }
}
