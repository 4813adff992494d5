/*
 * Loads and updates Job records by forwarding to DataAccessBase; updates come in a standalone form
 * and one that carries the caller's transaction and connection.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class Jobs : DataAccessBase<JobData>
    {
        public Jobs() : base("Job")
        {
        }

        public JobData LoadJobByJobID(string id)
        {
            // Matches on "JobID".
            return LoadByID("JobID", id);
        }

        public JobData LoadJobByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateJob(DataSet data)
        {
            return Update(data);
        }

        public bool UpdateJob(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            // Arguments passed through unchanged.
            return Update(data, tx, conn);
        }
    }
}
