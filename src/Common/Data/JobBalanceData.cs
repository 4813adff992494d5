/*
 * Builds a DataSet with one empty JobBalance table of nineteen columns. Amount is decimal,
 * CreateTime is DateTime, and the rest are strings, including UnitNumber, UnitPrice and
 * UpdateTime. Public constants name the table and two of its columns for callers.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class JobBalanceData : DataSet
    {
        /// <summary>
        /// Each constant matches a literal in the constructor, so change both together. Otherwise
        /// Tables[JOBBALANCE_TABLE] returns null and column lookups by the field constants fail.
        /// </summary>
        public const string JOBBALANCE_TABLE = "JobBalance";
        public const string JOBBALANCEID_FIELD = "JobBalanceID";
        public const string CONSOLBALANCEID_FIELD = "ConsolBalanceID";

        public JobBalanceData()
        {
            DataTable table = Tables.Add("JobBalance");
            table.Columns.Add("JobBalanceID", typeof(string));
            table.Columns.Add("JobID", typeof(string));
            table.Columns.Add("BalanceDirectionID", typeof(string));
            table.Columns.Add("Amount", typeof(decimal));
            table.Columns.Add("BalanceStatusID", typeof(string));
            table.Columns.Add("CoagentID", typeof(string));
            table.Columns.Add("FeeTypeID", typeof(string));
            table.Columns.Add("MoneyTypeID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("CreateID", typeof(string));
            table.Columns.Add("CreateTime", typeof(DateTime));
            table.Columns.Add("TimeStamp", typeof(string));
            table.Columns.Add("UpdateID", typeof(string));
            table.Columns.Add("UpdateTime", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("UnitNumber", typeof(string));
            table.Columns.Add("UnitPrice", typeof(string));
            table.Columns.Add("AccountID", typeof(string));
            // ConsolBalanceID is added last, so it is ordinal 18 in the table's column list.
            table.Columns.Add("ConsolBalanceID", typeof(string));
        }
    }
}
