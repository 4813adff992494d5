/*
 * Defines a ConsolBalance table of rows tied to a Consol by ConsolID. Each row holds an Amount
 * with direction, status, fee type, money type, coagent, branch and account IDs, plus create and
 * update stamps.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class ConsolBalanceData : DataSet
    {
        /// <summary>
        /// These constants repeat names that the constructor passes as literals, so a change on one
        /// side must be mirrored on the other, or lookups by constant fail.
        /// </summary>
        public const string CONSOLBALANCE_TABLE = "ConsolBalance";
        public const string CONSOLBALANCEID_FIELD = "ConsolBalanceID";
        public const string ACCOUNTID_FIELD = "AccountID";

        public ConsolBalanceData()
        {
            DataTable table = Tables.Add("ConsolBalance");
            table.Columns.Add("ConsolBalanceID", typeof(string));
            table.Columns.Add("ConsolID", typeof(string));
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
            // UnitNumber and UnitPrice are strings while Amount is decimal, so nothing here
            // computes or checks Amount from them.
            table.Columns.Add("UnitNumber", typeof(string));
            table.Columns.Add("UnitPrice", typeof(string));
            table.Columns.Add("AccountID", typeof(string));
        }
    }
}
