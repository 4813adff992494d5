/*
 * TJob rows are loaded by TJobID or condition and saved through the base, with one save overload
 * standalone and one that takes the caller's transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class TJobs : DataAccessBase<TJobData>
    {
        public TJobs() : base("TJob")
        {
        }

        public TJobData LoadTJobByTJobID(string id)
        {
            return LoadByID("TJobID", id);
        }

        public TJobData LoadTJobByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateTJob(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// tx and conn are supplied by the caller and passed on unchanged.
        /// </summary>
        public bool UpdateTJob(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
