/*
 * JobTruckPickInfo records are loaded and updated through DataAccessBase; this class fixes the
 * name "JobTruckPickInfo" and the key name "JobTruckPickInfoID" and otherwise forwards every
 * argument.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class JobTruckPickInfos : DataAccessBase<JobTruckPickInfoData>
    {
        public JobTruckPickInfos() : base("JobTruckPickInfo")
        {
        }

        public JobTruckPickInfoData LoadJobTruckPickInfoByJobTruckPickInfoID(string id)
        {
            return LoadByID("JobTruckPickInfoID", id);
        }

        public JobTruckPickInfoData LoadJobTruckPickInfoByCondition(string condition)
        {
            // The condition string is not altered here.
            return LoadByCondition(condition);
        }

        public bool UpdateJobTruckPickInfo(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Overload taking the caller's transaction and connection.
        /// </summary>
        public bool UpdateJobTruckPickInfo(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
