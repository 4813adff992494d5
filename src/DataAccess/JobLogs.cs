/*
 * Forwards JobLog load and update calls to DataAccessBase, including an Update that takes a
 * caller-supplied SqlTransaction and SqlConnection.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class JobLogs : DataAccessBase<JobLogData>
    {
        public JobLogs() : base("JobLog")
        {
        }

        public JobLogData LoadJobLogByJobLogID(string id)
        {
            // Key name "JobLogID".
            return LoadByID("JobLogID", id);
        }

        public JobLogData LoadJobLogByCondition(string condition)
        {
            // Condition forwarded unchanged.
            return LoadByCondition(condition);
        }

        public bool UpdateJobLog(DataSet data)
        {
            return Update(data);
        }

        public bool UpdateJobLog(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            // Both transaction arguments pass through as given.
            return Update(data, tx, conn);
        }
    }
}
