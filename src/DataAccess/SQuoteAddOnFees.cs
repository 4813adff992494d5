/*
 * SQuoteAddOnFee rows are read by SQuoteAddOnFeeID or a condition and saved through the base,
 * either on their own or inside the caller's transaction and connection.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SQuoteAddOnFees : DataAccessBase<SQuoteAddOnFeeData>
    {
        public SQuoteAddOnFees() : base("SQuoteAddOnFee")
        {
        }

        public SQuoteAddOnFeeData LoadSQuoteAddOnFeeBySQuoteAddOnFeeID(string id)
        {
            return LoadByID("SQuoteAddOnFeeID", id);
        }

        public SQuoteAddOnFeeData LoadSQuoteAddOnFeeByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSQuoteAddOnFee(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Overload for saves that must share the caller's transaction with other writes.
        /// </summary>
        public bool UpdateSQuoteAddOnFee(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
