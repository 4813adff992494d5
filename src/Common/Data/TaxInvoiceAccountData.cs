/*
 * Builds a DataSet with one TaxInvoiceAccount table of four string columns: its own ID, AccountID,
 * a memo, and TaxInvoiceID, named like TaxInvoiceData's ID column.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class TaxInvoiceAccountData : DataSet
    {
        public TaxInvoiceAccountData()
        {
            DataTable table = Tables.Add("TaxInvoiceAccount");
            table.Columns.Add("TaxInvoiceAccountID", typeof(string));
            table.Columns.Add("AccountID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("TaxInvoiceID", typeof(string));
        }
    }
}
