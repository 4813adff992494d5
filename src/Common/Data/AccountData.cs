/*
 * Defines the in-memory shape of an account record set: a DataSet holding one Account table whose
 * typed columns callers fill and read by column name. The table has no primary key or constraints,
 * so duplicate AccountID rows are accepted. Every column allows DBNull.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class AccountData : DataSet
    {
        /// <summary>
        /// Must match the literal passed to Tables.Add below. The constructor does not use this
        /// constant, so renaming one without the other breaks lookups such as
        /// Tables[ACCOUNT_TABLE].
        /// </summary>
        public const string ACCOUNT_TABLE = "Account";

        public AccountData()
        {
            DataTable table = Tables.Add("Account");
            // Column order here is the position order used by Rows.Add(object[]), so inserting or
            // moving a column shifts every positional insert.
            table.Columns.Add("AccountID", typeof(string));
            table.Columns.Add("AccountAmount", typeof(decimal));
            table.Columns.Add("AccountBranchID", typeof(string));
            table.Columns.Add("AccountDesc", typeof(string));
            table.Columns.Add("AccountMoneyTypeID", typeof(string));
            table.Columns.Add("AccountStatusID", typeof(string));
            table.Columns.Add("Attn", typeof(string));
            // AuditingDate and PayDate are stored as strings, while CreateTime and
            // PayApplyHandleDate are DateTime. A value set on a typed column must convert to that
            // column's type, or the assignment throws.
            table.Columns.Add("AuditingDate", typeof(string));
            table.Columns.Add("AuditingHandler", typeof(string));
            table.Columns.Add("BalanceDirectionID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("BusiTypeID", typeof(string));
            table.Columns.Add("CoagentID", typeof(string));
            table.Columns.Add("ConsolID", typeof(string));
            table.Columns.Add("CreateTime", typeof(DateTime));
            table.Columns.Add("Creator", typeof(string));
            table.Columns.Add("InvoiceAmount", typeof(decimal));
            table.Columns.Add("InvoiceHeader", typeof(string));
            table.Columns.Add("InvoiceNo", typeof(string));
            table.Columns.Add("InvoiceTypeID", typeof(string));
            table.Columns.Add("IsAuditing", typeof(bool));
            table.Columns.Add("IsDispart", typeof(bool));
            table.Columns.Add("IsNotForSettle", typeof(bool));
            table.Columns.Add("IsPayApply", typeof(bool));
            table.Columns.Add("IsTaxInvoice", typeof(bool));
            table.Columns.Add("JobID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("OtherNo", typeof(string));
            table.Columns.Add("PayApplyDesc", typeof(string));
            table.Columns.Add("PayApplyHandleDate", typeof(DateTime));
            table.Columns.Add("PayApplyHandler", typeof(string));
            table.Columns.Add("PayApplyResultDesc", typeof(string));
            table.Columns.Add("PayApplyResultID", typeof(string));
            table.Columns.Add("PayDate", typeof(string));
            table.Columns.Add("SourceAccountID", typeof(string));
            table.Columns.Add("Tel", typeof(string));
            table.Columns.Add("TemplateID", typeof(string));
            table.Columns.Add("TimeStamp", typeof(string));
        }
    }
}
