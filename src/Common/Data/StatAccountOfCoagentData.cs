/*
 * Builds a DataSet with one StatAccountOfCoagent table: string CoagentID and FSID, decimal Age1 to
 * Age3 and AgeOther buckets, and decimal Amount, OtherAmount and EUR, HKD, RMB and USD amounts. A
 * typed getter returns the table.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class StatAccountOfCoagentData : DataSet
    {
        public StatAccountOfCoagentData()
        {
            DataTable table = Tables.Add("StatAccountOfCoagent");
            table.Columns.Add("CoagentID", typeof(string));
            table.Columns.Add("Age1", typeof(decimal));
            table.Columns.Add("Age2", typeof(decimal));
            table.Columns.Add("Age3", typeof(decimal));
            table.Columns.Add("AgeOther", typeof(decimal));
            table.Columns.Add("Amount", typeof(decimal));
            table.Columns.Add("EURAmount", typeof(decimal));
            table.Columns.Add("FSID", typeof(string));
            table.Columns.Add("HKDAmount", typeof(decimal));
            table.Columns.Add("OtherAmount", typeof(decimal));
            table.Columns.Add("RMBAmount", typeof(decimal));
            table.Columns.Add("USDAmount", typeof(decimal));
        }

        /// <summary>
        /// The Tables indexer looks up by name and yields null when no table has that name, so this
        /// string and the one in the constructor must change together.
        /// </summary>
        public DataTable StatAccountOfCoagent
        {
            get { return Tables["StatAccountOfCoagent"]; }
        }
    }
}
