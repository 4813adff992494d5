/*
 * Loads and updates JobAgentAcctBalance records through DataAccessBase, supplying the key name
 * "JobAgentAcctBalanceID" for ID lookups and offering updates both standalone and with a
 * caller-supplied transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class JobAgentAcctBalances : DataAccessBase<JobAgentAcctBalanceData>
    {
        public JobAgentAcctBalances() : base("JobAgentAcctBalance")
        {
        }

        public JobAgentAcctBalanceData LoadJobAgentAcctBalanceByJobAgentAcctBalanceID(string id)
        {
            return LoadByID("JobAgentAcctBalanceID", id);
        }

        public JobAgentAcctBalanceData LoadJobAgentAcctBalanceByCondition(string condition)
        {
            // Condition forwarded unchanged.
            return LoadByCondition(condition);
        }

        public bool UpdateJobAgentAcctBalance(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Transaction and connection are the caller's; this method only passes them on.
        /// </summary>
        public bool UpdateJobAgentAcctBalance(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
