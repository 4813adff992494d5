/*
 * Table-specific wrapper for CJobLog over DataAccessBase; loads use CJobLogID or a condition, and
 * saves may run inside a caller's transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class CJobLogs : DataAccessBase<CJobLogData>
    {
        public CJobLogs() : base("CJobLog")
        {
        }

        public CJobLogData LoadCJobLogByCJobLogID(string id)
        {
            return LoadByID("CJobLogID", id);
        }

        public CJobLogData LoadCJobLogByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateCJobLog(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// The transaction and connection are handed through as they are, and nothing here closes
        /// them.
        /// </summary>
        public bool UpdateCJobLog(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
