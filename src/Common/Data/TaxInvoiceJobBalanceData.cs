/*
 * Creates a DataSet with one TaxInvoiceJobBalance table of four string columns; JobBalanceID
 * matches VJobBalanceData's only column name and TaxInvoiceID matches TaxInvoiceData's ID column.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class TaxInvoiceJobBalanceData : DataSet
    {
        public TaxInvoiceJobBalanceData()
        {
            DataTable table = Tables.Add("TaxInvoiceJobBalance");
            table.Columns.Add("TaxInvoiceJobBalanceID", typeof(string));
            table.Columns.Add("JobBalanceID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("TaxInvoiceID", typeof(string));
        }
    }
}
