/*
 * JobAgentAcct data access over DataAccessBase; the only Update this class declares requires a
 * SqlTransaction and SqlConnection from the caller, with no DataSet-only overload.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class JobAgentAccts : DataAccessBase<JobAgentAcctData>
    {
        public JobAgentAccts() : base("JobAgentAcct")
        {
        }

        public JobAgentAcctData LoadJobAgentAcctByJobAgentAcctID(string id)
        {
            // Key name is "JobAgentAcctID".
            return LoadByID("JobAgentAcctID", id);
        }

        public JobAgentAcctData LoadJobAgentAcctByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateJobAgentAcct(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            // Both are handed to the base unchanged.
            return Update(data, tx, conn);
        }
    }
}
