/*
 * Builds a DataSet with one TaxInvoice table of fifteen columns covering branch, coagent, creator,
 * invoice-number and job-ID info, money type, payer, status, type and template. The TaxInvoice
 * getter returns it by name.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class TaxInvoiceData : DataSet
    {
        public TaxInvoiceData()
        {
            DataTable table = Tables.Add("TaxInvoice");
            table.Columns.Add("TaxInvoiceID", typeof(string));
            // Amount is the only decimal column in this table; every other column is typed string.
            table.Columns.Add("Amount", typeof(decimal));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("CoagentID", typeof(string));
            table.Columns.Add("Creator", typeof(string));
            table.Columns.Add("InvoiceNoInfo", typeof(string));
            // IssuedDate is a string, so it holds the text given rather than a DateTime.
            table.Columns.Add("IssuedDate", typeof(string));
            table.Columns.Add("JobIDInfo", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("MoneyTypeID", typeof(string));
            table.Columns.Add("Payer", typeof(string));
            table.Columns.Add("TaxInvoiceNo", typeof(string));
            table.Columns.Add("TaxInvoiceStatusID", typeof(string));
            table.Columns.Add("TaxInvoiceTypeID", typeof(string));
            table.Columns.Add("TemplateID", typeof(string));
        }

        /// <summary>
        /// The Tables indexer gives null if this name no longer matches the one added in the
        /// constructor.
        /// </summary>
        public DataTable TaxInvoice
        {
            get { return Tables["TaxInvoice"]; }
        }
    }
}
