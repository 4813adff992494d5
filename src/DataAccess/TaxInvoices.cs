/*
 * Binds DataAccessBase to the name "TaxInvoice" for TaxInvoiceData. Loads by the "TaxInvoiceID"
 * key or by a condition, and saves a DataSet, all through base calls.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class TaxInvoices : DataAccessBase<TaxInvoiceData>
    {
        public TaxInvoices() : base("TaxInvoice")
        {
        }

        public TaxInvoiceData LoadTaxInvoiceByTaxInvoiceID(string id)
        {
            return LoadByID("TaxInvoiceID", id);
        }

        public TaxInvoiceData LoadTaxInvoiceByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateTaxInvoice(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Use this overload when the save must share a caller-held transaction and connection.
        /// </summary>
        public bool UpdateTaxInvoice(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
