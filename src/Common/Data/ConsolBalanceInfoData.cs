/*
 * Defines a ConsolBalanceInfo table that repeats all the ConsolBalance columns in the same order
 * and then adds IsSettled, InvoiceNum, FundID and IsDispart. A name constant is provided for the
 * table and for each of its 22 columns, so callers can index rows by constant instead of repeating
 * literals.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class ConsolBalanceInfoData : DataSet
    {
        /// <summary>
        /// The constructor passes string literals rather than these constants, so each constant
        /// must be kept equal to its literal by hand. A mismatch makes row[CONSTANT] throw because
        /// the column is not found.
        /// </summary>
        public const string CONSOLBALANCEINFO_TABLE = "ConsolBalanceInfo";
        public const string CONSOLBALANCEID_FIELD = "ConsolBalanceID";
        public const string CONSOLID_FIELD = "ConsolID";
        public const string BALANCEDIRECTIONID_FIELD = "BalanceDirectionID";
        public const string AMOUNT_FIELD = "Amount";
        public const string BALANCESTATUSID_FIELD = "BalanceStatusID";
        public const string COAGENTID_FIELD = "CoagentID";
        public const string FEETYPEID_FIELD = "FeeTypeID";
        public const string MONEYTYPEID_FIELD = "MoneyTypeID";
        public const string BRANCHID_FIELD = "BranchID";
        public const string CREATEID_FIELD = "CreateID";
        public const string CREATETIME_FIELD = "CreateTime";
        public const string TIMESTAMP_FIELD = "TimeStamp";
        public const string UPDATEID_FIELD = "UpdateID";
        public const string UPDATETIME_FIELD = "UpdateTime";
        public const string MEMO_FIELD = "Memo";
        public const string UNITNUMBER_FIELD = "UnitNumber";
        public const string UNITPRICE_FIELD = "UnitPrice";
        public const string ACCOUNTID_FIELD = "AccountID";
        public const string ISSETTLED_FIELD = "IsSettled";
        public const string INVOICENUM_FIELD = "InvoiceNum";
        public const string FUNDID_FIELD = "FundID";
        public const string ISDISPART_FIELD = "IsDispart";

        public ConsolBalanceInfoData()
        {
            DataTable table = Tables.Add("ConsolBalanceInfo");
            // Because these columns follow the same order as ConsolBalance, a positional value
            // array built for one table lines up with the first eighteen columns of the other.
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
            table.Columns.Add("UnitNumber", typeof(string));
            table.Columns.Add("UnitPrice", typeof(string));
            table.Columns.Add("AccountID", typeof(string));
            // IsSettled and IsDispart are bool and start as DBNull on new rows. Reading them needs
            // a DBNull check before casting to bool, or the cast throws.
            table.Columns.Add("IsSettled", typeof(bool));
            table.Columns.Add("InvoiceNum", typeof(string));
            table.Columns.Add("FundID", typeof(string));
            table.Columns.Add("IsDispart", typeof(bool));
        }
    }
}
