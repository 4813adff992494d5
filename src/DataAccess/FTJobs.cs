/*
 * Forwards load and update requests for FTJob records to DataAccessBase, with a second Update
 * overload that carries a caller-supplied SqlTransaction and SqlConnection.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class FTJobs : DataAccessBase<FTJobData>
    {
        public FTJobs() : base("FTJob")
        {
        }

        public FTJobData LoadFTJobByFTJobID(string id)
        {
            // Matches on the "FTJobID" key name.
            return LoadByID("FTJobID", id);
        }

        public FTJobData LoadFTJobByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateFTJob(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Both arguments come from the caller.
        /// </summary>
        public bool UpdateFTJob(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
