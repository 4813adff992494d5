/*
 * Builds a DataSet with one StatFund table whose columns match StatAccountData's: string CoagentID
 * and FSID, plus decimal Amount, OtherAmount and EUR, HKD, RMB and USD amounts.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class StatFundData : DataSet
    {
        public StatFundData()
        {
            DataTable table = Tables.Add("StatFund");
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
        /// The table is fetched by name, so renaming it in the constructor without updating this
        /// string makes the getter return null.
        /// </summary>
        public DataTable StatFund
        {
            get { return Tables["StatFund"]; }
        }
    }
}
