/*
 * Exposes load and update for ExchangeRate data by forwarding each call to DataAccessBase, to
 * which the constructor passes the name "ExchangeRate".
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class ExchangeRates : DataAccessBase<ExchangeRateData>
    {
        public ExchangeRates() : base("ExchangeRate")
        {
        }

        public ExchangeRateData LoadExchangeRateByExchangeRateID(string id)
        {
            return LoadByID("ExchangeRateID", id);
        }

        public ExchangeRateData LoadExchangeRateByCondition(string condition)
        {
            // The condition string reaches the base unchanged.
            return LoadByCondition(condition);
        }

        public bool UpdateExchangeRate(DataSet data)
        {
            return Update(data);
        }
    }
}
