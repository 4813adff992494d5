/*
 * Delegates CJob table access to DataAccessBase, with CJobID as the lookup key and updates with or
 * without a caller's transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class CJobs : DataAccessBase<CJobData>
    {
        public CJobs() : base("CJob")
        {
        }

        public CJobData LoadCJobByCJobID(string id)
        {
            return LoadByID("CJobID", id);
        }

        public CJobData LoadCJobByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateCJob(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Only forwards the transaction and connection; their commit and disposal belong to the
        /// caller.
        /// </summary>
        public bool UpdateCJob(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
