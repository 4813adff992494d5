/*
 * Defines one AccountFundInfo table that puts account columns and fund columns side by side. Each
 * row carries an account's amounts together with a single FundID, its FundAmount and a
 * SettleAmount.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class AccountFundInfoData : DataSet
    {
        public AccountFundInfoData()
        {
            DataTable table = Tables.Add("AccountFundInfo");
            table.Columns.Add("AccountID", typeof(string));
            // AccountAmount, FundAmount, InvoiceAmount and SettleAmount are decimal, so values
            // keep exact decimal digits. Setting one from text that does not parse as a number
            // throws.
            table.Columns.Add("AccountAmount", typeof(decimal));
            table.Columns.Add("AccountBranchID", typeof(string));
            table.Columns.Add("AccountMoneyTypeID", typeof(string));
            table.Columns.Add("AccountStatusID", typeof(string));
            table.Columns.Add("BalanceDirectionID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("CoagentID", typeof(string));
            // CreateTime is the only DateTime column here. Other date-like values such as
            // TimeStamp are stored in string columns.
            table.Columns.Add("CreateTime", typeof(DateTime));
            table.Columns.Add("Creator", typeof(string));
            table.Columns.Add("FundAmount", typeof(decimal));
            table.Columns.Add("FundID", typeof(string));
            table.Columns.Add("FundMoneyTypeID", typeof(string));
            table.Columns.Add("InvoiceAmount", typeof(decimal));
            table.Columns.Add("InvoiceHeader", typeof(string));
            table.Columns.Add("InvoiceNo", typeof(string));
            table.Columns.Add("InvoiceTypeID", typeof(string));
            table.Columns.Add("JobID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("OtherNo", typeof(string));
            table.Columns.Add("SettleAmount", typeof(decimal));
            table.Columns.Add("SourceAccountID", typeof(string));
            table.Columns.Add("TaxInvoiceNo", typeof(string));
            table.Columns.Add("TimeStamp", typeof(string));
        }
    }
}
