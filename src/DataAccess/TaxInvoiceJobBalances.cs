/*
 * Binds DataAccessBase to the name "TaxInvoiceJobBalance" for TaxInvoiceJobBalanceData. Every
 * method is a one-line pass-through to a base load or update, adding no checks of its own.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class TaxInvoiceJobBalances : DataAccessBase<TaxInvoiceJobBalanceData>
    {
        public TaxInvoiceJobBalances() : base("TaxInvoiceJobBalance")
        {
        }

        public TaxInvoiceJobBalanceData LoadTaxInvoiceJobBalanceByTaxInvoiceJobBalanceID(string id)
        {
            return LoadByID("TaxInvoiceJobBalanceID", id);
        }

        /// <summary>
        /// The condition string reaches LoadByCondition exactly as given, with nothing added or
        /// checked here.
        /// </summary>
        public TaxInvoiceJobBalanceData LoadTaxInvoiceJobBalanceByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateTaxInvoiceJobBalance(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// This overload takes a transaction and connection the caller already holds and hands both
        /// to the base Update.
        /// </summary>
        public bool UpdateTaxInvoiceJobBalance(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
