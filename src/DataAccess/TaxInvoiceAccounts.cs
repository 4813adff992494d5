/*
 * Gives typed access to TaxInvoiceAccountData by binding the generic DataAccessBase to the name
 * "TaxInvoiceAccount". Each method passes its argument unchanged to a base-class load or update
 * call.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class TaxInvoiceAccounts : DataAccessBase<TaxInvoiceAccountData>
    {
        public TaxInvoiceAccounts() : base("TaxInvoiceAccount")
        {
        }

        /// <summary>
        /// The base LoadByID is given the key column name "TaxInvoiceAccountID" along with the id
        /// text.
        /// </summary>
        public TaxInvoiceAccountData LoadTaxInvoiceAccountByTaxInvoiceAccountID(string id)
        {
            return LoadByID("TaxInvoiceAccountID", id);
        }

        public TaxInvoiceAccountData LoadTaxInvoiceAccountByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateTaxInvoiceAccount(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// The caller supplies the transaction and connection, and both go untouched to the base
        /// Update.
        /// </summary>
        public bool UpdateTaxInvoiceAccount(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
