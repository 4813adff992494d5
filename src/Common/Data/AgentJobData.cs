/*
 * Builds a DataSet with one AgentJob table in which every column is typed as string, including
 * dates such as ETA, ETD and CloseDate. Any text is accepted, and no date or number checks happen
 * when values are set.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class AgentJobData : DataSet
    {
        public AgentJobData()
        {
            DataTable table = Tables.Add("AgentJob");
            // JobID carries no key or unique constraint, so two rows with the same JobID can
            // coexist in the table.
            table.Columns.Add("JobID", typeof(string));
            table.Columns.Add("CloseDate", typeof(string));
            table.Columns.Add("ContainerVolume", typeof(string));
            table.Columns.Add("VesselName", typeof(string));
            table.Columns.Add("ETA", typeof(string));
            table.Columns.Add("ETD", typeof(string));
            table.Columns.Add("FinalDestination", typeof(string));
            table.Columns.Add("GoodsDesc", typeof(string));
            table.Columns.Add("HouseBLNo", typeof(string));
            table.Columns.Add("MasterBLNo", typeof(string));
            table.Columns.Add("ReferenceNo", typeof(string));
            table.Columns.Add("ShippingLine", typeof(string));
            table.Columns.Add("SO", typeof(string));
            table.Columns.Add("Principal", typeof(string));
            table.Columns.Add("TransitItem", typeof(string));
            table.Columns.Add("TransitMode", typeof(string));
            table.Columns.Add("Shipper", typeof(string));
            table.Columns.Add("Consignee", typeof(string));
            table.Columns.Add("Carrier", typeof(string));
            table.Columns.Add("Cargo", typeof(string));
            table.Columns.Add("POD", typeof(string));
            table.Columns.Add("POL", typeof(string));
            // JobLogIDInfo is a single string column, and the table puts no structure on what it
            // holds.
            table.Columns.Add("JobLogIDInfo", typeof(string));
        }
    }
}
