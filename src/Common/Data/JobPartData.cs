/*
 * Creates a DataSet with one empty JobPart table of eight string columns. They run from JobID and
 * AgentID through POL, POD, ReferenceNo, Customer, ContainerVolume and FinalDestination.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class JobPartData : DataSet
    {
        public JobPartData()
        {
            DataTable table = Tables.Add("JobPart");
            // The table has no JobPartID column, and JobID is its first column.
            table.Columns.Add("JobID", typeof(string));
            table.Columns.Add("AgentID", typeof(string));
            table.Columns.Add("POL", typeof(string));
            table.Columns.Add("POD", typeof(string));
            table.Columns.Add("ReferenceNo", typeof(string));
            table.Columns.Add("Customer", typeof(string));
            table.Columns.Add("ContainerVolume", typeof(string));
            table.Columns.Add("FinalDestination", typeof(string));
        }
    }
}
