/*
 * Wraps DataAccessBase for JobBalance records, adding only the name "JobBalance" and the key name
 * "JobBalanceID".
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class JobBalances : DataAccessBase<JobBalanceData>
    {
        public JobBalances() : base("JobBalance")
        {
        }

        public JobBalanceData LoadJobBalanceByJobBalanceID(string id)
        {
            return LoadByID("JobBalanceID", id);
        }

        public JobBalanceData LoadJobBalanceByCondition(string condition)
        {
            // The condition reaches the base as received.
            return LoadByCondition(condition);
        }

        public bool UpdateJobBalance(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Overload for callers with their own SqlTransaction and SqlConnection; both pass through
        /// unchanged.
        /// </summary>
        public bool UpdateJobBalance(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
