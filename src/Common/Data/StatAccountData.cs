/*
 * Builds a DataSet with one StatAccount table: string CoagentID and FSID columns, plus decimal
 * Amount, OtherAmount and EUR, HKD, RMB and USD amount columns.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class StatAccountData : DataSet
    {
        public StatAccountData()
        {
            DataTable table = Tables.Add("StatAccount");
            table.Columns.Add("CoagentID", typeof(string));
            table.Columns.Add("Amount", typeof(decimal));
            table.Columns.Add("EURAmount", typeof(decimal));
            table.Columns.Add("FSID", typeof(string));
            table.Columns.Add("HKDAmount", typeof(decimal));
            table.Columns.Add("OtherAmount", typeof(decimal));
            table.Columns.Add("RMBAmount", typeof(decimal));
            table.Columns.Add("USDAmount", typeof(decimal));
        }

        /// <summary>
        /// The table is found by name, so this string must match the one given to Tables.Add, or
        /// the indexer returns null.
        /// </summary>
        public DataTable StatAccount
        {
            get { return Tables["StatAccount"]; }
        }
    }
}
