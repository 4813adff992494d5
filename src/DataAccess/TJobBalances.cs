/*
 * Reads TJobBalance rows by TJobBalanceID or condition and saves DataSet changes through the base,
 * alone or within the caller's transaction and connection.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class TJobBalances : DataAccessBase<TJobBalanceData>
    {
        public TJobBalances() : base("TJobBalance")
        {
        }

        public TJobBalanceData LoadTJobBalanceByTJobBalanceID(string id)
        {
            return LoadByID("TJobBalanceID", id);
        }

        public TJobBalanceData LoadTJobBalanceByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateTJobBalance(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Overload that forwards the caller's transaction and connection with the DataSet.
        /// </summary>
        public bool UpdateTJobBalance(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
