/*
 * Forwards SQuote lookups and saves to the base class bound to the SQuote table, with separate
 * save overloads for standalone and caller-transaction use.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SQuotes : DataAccessBase<SQuoteData>
    {
        public SQuotes() : base("SQuote")
        {
        }

        public SQuoteData LoadSQuoteBySQuoteID(string id)
        {
            return LoadByID("SQuoteID", id);
        }

        public SQuoteData LoadSQuoteByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSQuote(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// tx and conn are supplied by the caller and passed on unchanged.
        /// </summary>
        public bool UpdateSQuote(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
