/*
 * Builds a DataSet with one empty Fund table of fifteen columns, added in alphabetical order after
 * FundID. BankCommision, FactAmount, FundAmount and PrePayAmount are decimal, the two dates are
 * DateTime, IsConfirmed is bool, and the rest are strings.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class FundData : DataSet
    {
        public FundData()
        {
            DataTable table = Tables.Add("Fund");
            table.Columns.Add("FundID", typeof(string));
            table.Columns.Add("BalanceDirectionID", typeof(string));
            // Column ordinals follow the order of the Add calls, so code that reads this table by
            // index depends on it; for example, BankCommision is ordinal 2.
            table.Columns.Add("BankCommision", typeof(decimal));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("CoagentID", typeof(string));
            table.Columns.Add("ConfirmDate", typeof(DateTime));
            table.Columns.Add("ConfirmOp", typeof(string));
            table.Columns.Add("FactAmount", typeof(decimal));
            table.Columns.Add("FundAmount", typeof(decimal));
            table.Columns.Add("FundDate", typeof(DateTime));
            table.Columns.Add("FundMoneyTypeID", typeof(string));
            table.Columns.Add("FundStatusID", typeof(string));
            table.Columns.Add("IsConfirmed", typeof(bool));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("PrePayAmount", typeof(decimal));
        }
    }
}
