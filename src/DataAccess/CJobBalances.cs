/*
 * Wraps DataAccessBase for the CJobBalance table, with CJobBalanceID as the lookup key and two
 * save paths, one standalone and one inside a caller's transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class CJobBalances : DataAccessBase<CJobBalanceData>
    {
        public CJobBalances() : base("CJobBalance")
        {
        }

        public CJobBalanceData LoadCJobBalanceByCJobBalanceID(string id)
        {
            return LoadByID("CJobBalanceID", id);
        }

        public CJobBalanceData LoadCJobBalanceByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateCJobBalance(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// The transaction and connection are only forwarded; committing, rolling back and closing
        /// stay with the caller.
        /// </summary>
        public bool UpdateCJobBalance(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
