/*
 * Builds a DataSet with one VAccount table of eighteen columns describing account and fund
 * amounts, money types, dates and job references. Public constants name the table and a few of its
 * columns for callers that read or filter rows.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class VAccountData : DataSet
    {
        /// <summary>
        /// These constants cover the table and three of the eighteen columns; the constructor uses
        /// literal strings, so renaming a column means changing both the literal and its constant.
        /// </summary>
        public const string VACCOUNT_TABLE = "VAccount";
        public const string ACCOUNTSTATUSID_FIELD = "AccountStatusID";
        public const string FUNDID_FIELD = "FundID";
        public const string INVOICENO_FIELD = "InvoiceNo";

        public VAccountData()
        {
            DataTable table = Tables.Add("VAccount");
            table.Columns.Add("AccountID", typeof(string));
            // AccountAmount and FundAmount are the only decimal columns; all ID and number columns
            // are strings.
            table.Columns.Add("AccountAmount", typeof(decimal));
            table.Columns.Add("AccountMoneyTypeID", typeof(string));
            table.Columns.Add("AccountStatusID", typeof(string));
            table.Columns.Add("BalanceDirectionID", typeof(string));
            table.Columns.Add("CoagentID", typeof(string));
            table.Columns.Add("ConsolID", typeof(string));
            table.Columns.Add("ContainerInfo", typeof(string));
            // CreateTime and FundDate are DateTime here, unlike the string date columns of the
            // Stat tables; unset values read as DBNull.
            table.Columns.Add("CreateTime", typeof(DateTime));
            table.Columns.Add("FundAmount", typeof(decimal));
            table.Columns.Add("FundDate", typeof(DateTime));
            table.Columns.Add("FundID", typeof(string));
            table.Columns.Add("FundMoneyTypeID", typeof(string));
            table.Columns.Add("InvoiceNo", typeof(string));
            table.Columns.Add("JobID", typeof(string));
            table.Columns.Add("MasterBLNo", typeof(string));
            table.Columns.Add("SO", typeof(string));
            table.Columns.Add("TaxInvoiceNo", typeof(string));
        }
    }
}
