/*
 * Defines the Consol table, one row per ConsolID with agent, branch, carrier, cargo, customs, port
 * and HouseBLNo and MasterBLNo references. Every column is typed as string.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class ConsolData : DataSet
    {
        /// <summary>
        /// TABLE_NAME equals the literal given to Tables.Add. Keep both in step, since
        /// Tables[TABLE_NAME] returns null if they drift.
        /// </summary>
        public const string TABLE_NAME = "Consol";

        public ConsolData()
        {
            DataTable table = Tables.Add("Consol");
            // No primary key is set on ConsolID, so duplicate IDs are accepted, and Rows.Find
            // throws until a key is added.
            table.Columns.Add("ConsolID", typeof(string));
            table.Columns.Add("AgentID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("CargoID", typeof(string));
            table.Columns.Add("CarrierID", typeof(string));
            table.Columns.Add("ComDescribe", typeof(string));
            table.Columns.Add("ConsolStatusID", typeof(string));
            table.Columns.Add("ContainerNum", typeof(string));
            table.Columns.Add("CustomsBrokerID", typeof(string));
            table.Columns.Add("CustomsCompany", typeof(string));
            table.Columns.Add("FinalDestination", typeof(string));
            table.Columns.Add("HouseBLNo", typeof(string));
            table.Columns.Add("MasterBLNo", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("POD", typeof(string));
            table.Columns.Add("POL", typeof(string));
            table.Columns.Add("ReferenceNo", typeof(string));
            table.Columns.Add("ShippingLine", typeof(string));
            table.Columns.Add("ShippingMark", typeof(string));
            table.Columns.Add("SO", typeof(string));
            table.Columns.Add("VesselName", typeof(string));
        }
    }
}
