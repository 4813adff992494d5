/*
 * Defines the CJob table, one row per CJobID. Each row holds branch, carrier, customer and status
 * IDs and shipping references such as SO, ShippingLine and VesselName, all as strings.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CJobData : DataSet
    {
        public CJobData()
        {
            DataTable table = Tables.Add("CJob");
            table.Columns.Add("CJobID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("CarrierID", typeof(string));
            table.Columns.Add("CavNumber", typeof(string));
            table.Columns.Add("CJobStatusID", typeof(string));
            table.Columns.Add("CustomBillNo", typeof(string));
            table.Columns.Add("CustomerID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            // Sequence is a string column, so any sort on it compares text rather than numbers.
            table.Columns.Add("Sequence", typeof(string));
            table.Columns.Add("ShippingLine", typeof(string));
            table.Columns.Add("SO", typeof(string));
            table.Columns.Add("VesselName", typeof(string));
        }
    }
}
