/*
 * Data access for JobFile records through DataAccessBase, with updates available either alone or
 * with a caller's SqlTransaction and SqlConnection.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class JobFiles : DataAccessBase<JobFileData>
    {
        public JobFiles() : base("JobFile")
        {
        }

        public JobFileData LoadJobFileByJobFileID(string id)
        {
            // Looks up by "JobFileID".
            return LoadByID("JobFileID", id);
        }

        public JobFileData LoadJobFileByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateJobFile(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// The transaction and connection are forwarded untouched.
        /// </summary>
        public bool UpdateJobFile(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
