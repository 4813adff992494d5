/*
 * Builds a DataSet with one wide StatJob table: a string JobID and many string ID, party, route
 * and vessel columns, a few numeric totals, and one DateTime column. The StatJob getter returns
 * that table by name.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class StatJobData : DataSet
    {
        public StatJobData()
        {
            DataTable table = Tables.Add("StatJob");
            // Every ID-style column here, JobID included, is typed string, and no primary key is
            // set, so duplicate JobID rows are accepted.
            table.Columns.Add("JobID", typeof(string));
            table.Columns.Add("AgentID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("CargoID", typeof(string));
            table.Columns.Add("CarrierID", typeof(string));
            // ClearanceDate, ClosingDate, ETA and ETD are string columns, so they hold text as
            // supplied and sort or compare as text, not as dates.
            table.Columns.Add("ClearanceDate", typeof(string));
            table.Columns.Add("ClosingDate", typeof(string));
            table.Columns.Add("ConsigneeID", typeof(string));
            table.Columns.Add("ContainerInfo", typeof(string));
            // ContainerSumT is int here but decimal in StatBusiData, so this column holds whole
            // numbers only.
            table.Columns.Add("ContainerSumT", typeof(int));
            table.Columns.Add("ContainerVolume", typeof(string));
            table.Columns.Add("CustomerID", typeof(string));
            table.Columns.Add("CustomModeID", typeof(string));
            table.Columns.Add("CustomsBrokerID", typeof(string));
            table.Columns.Add("ETA", typeof(string));
            table.Columns.Add("ETD", typeof(string));
            table.Columns.Add("FinalDestination", typeof(string));
            // GrossProfit, GrossWeight and Measurement are decimal, matching the types of the
            // same-named columns in StatBusiData.
            table.Columns.Add("GrossProfit", typeof(decimal));
            table.Columns.Add("GrossWeight", typeof(decimal));
            table.Columns.Add("HousePayModeID", typeof(string));
            table.Columns.Add("JobBLTypeID", typeof(string));
            table.Columns.Add("JobModeID", typeof(string));
            table.Columns.Add("JobSourceID", typeof(string));
            table.Columns.Add("JobStatusID", typeof(string));
            table.Columns.Add("MasterBLNo", typeof(string));
            table.Columns.Add("MasterPayModeID", typeof(string));
            table.Columns.Add("Measurement", typeof(decimal));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("POD", typeof(string));
            table.Columns.Add("POL", typeof(string));
            table.Columns.Add("Principal", typeof(string));
            table.Columns.Add("SalesID", typeof(string));
            // SettleFlagDate is the only DateTime column in this table; unset values read as
            // DBNull.
            table.Columns.Add("SettleFlagDate", typeof(DateTime));
            table.Columns.Add("ShipperID", typeof(string));
            table.Columns.Add("ShippingLine", typeof(string));
            table.Columns.Add("SO", typeof(string));
            table.Columns.Add("TransitItemID", typeof(string));
            table.Columns.Add("TransitModeID", typeof(string));
            table.Columns.Add("TransitTypeID", typeof(string));
            table.Columns.Add("TruckModeID", typeof(string));
            table.Columns.Add("VesselName", typeof(string));
        }

        /// <summary>
        /// The indexer looks the table up by name and gives null if this string and the
        /// constructor's differ.
        /// </summary>
        public DataTable StatJob
        {
            get { return Tables["StatJob"]; }
        }
    }
}
