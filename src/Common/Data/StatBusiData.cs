/*
 * Builds a DataSet with one StatBusi table: a string StatName label, then integer container and
 * job counts and decimal totals for container sum, gross profit, gross weight and measurement.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class StatBusiData : DataSet
    {
        public StatBusiData()
        {
            DataTable table = Tables.Add("StatBusi");
            table.Columns.Add("StatName", typeof(string));
            table.Columns.Add("Container20Amount", typeof(int));
            table.Columns.Add("Container40Amount", typeof(int));
            table.Columns.Add("Container40HQAmount", typeof(int));
            table.Columns.Add("ContainerSumT", typeof(decimal));
            table.Columns.Add("GrossProfit", typeof(decimal));
            table.Columns.Add("GrossWeight", typeof(decimal));
            table.Columns.Add("JobAmount", typeof(int));
            table.Columns.Add("Measurement", typeof(decimal));
            // Unlike the integer count columns above, Pieces is typed string, so its values are
            // text rather than numbers.
            table.Columns.Add("Pieces", typeof(string));
        }

        /// <summary>
        /// The lookup is by name and returns null if the name here stops matching the
        /// constructor's.
        /// </summary>
        public DataTable StatBusi
        {
            get { return Tables["StatBusi"]; }
        }
    }
}
