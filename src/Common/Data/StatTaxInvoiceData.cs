/*
 * Builds a DataSet with one StatTaxInvoice table that carries the same columns as TaxInvoiceData's
 * table plus FundDate, FundSumRMB and TaxInvoiceFundStatus. Amount and FundSumRMB are decimal;
 * every other column, dates included, is a string. The StatTaxInvoice getter returns the table by
 * name.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class StatTaxInvoiceData : DataSet
    {
        public StatTaxInvoiceData()
        {
            DataTable table = Tables.Add("StatTaxInvoice");
            table.Columns.Add("TaxInvoiceID", typeof(string));
            table.Columns.Add("Amount", typeof(decimal));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("CoagentID", typeof(string));
            table.Columns.Add("Creator", typeof(string));
            // FundDate and IssuedDate are string columns, so they keep whatever text is supplied
            // instead of DateTime values.
            table.Columns.Add("FundDate", typeof(string));
            // FundSumRMB is one of only two decimal columns here, alongside Amount.
            table.Columns.Add("FundSumRMB", typeof(decimal));
            table.Columns.Add("InvoiceNoInfo", typeof(string));
            table.Columns.Add("IssuedDate", typeof(string));
            table.Columns.Add("JobIDInfo", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("MoneyTypeID", typeof(string));
            table.Columns.Add("Payer", typeof(string));
            // TaxInvoiceFundStatus has no counterpart in TaxInvoiceData, unlike most columns here,
            // which repeat that table's names and types.
            table.Columns.Add("TaxInvoiceFundStatus", typeof(string));
            table.Columns.Add("TaxInvoiceNo", typeof(string));
            table.Columns.Add("TaxInvoiceStatusID", typeof(string));
            table.Columns.Add("TaxInvoiceTypeID", typeof(string));
            table.Columns.Add("TemplateID", typeof(string));
        }

        /// <summary>
        /// Lookup by name returns null if this string drifts from the constructor's.
        /// </summary>
        public DataTable StatTaxInvoice
        {
            get { return Tables["StatTaxInvoice"]; }
        }
    }
}
