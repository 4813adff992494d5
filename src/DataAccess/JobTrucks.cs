/*
 * JobTruck data access over DataAccessBase; the only Update declared here needs a caller-supplied
 * SqlTransaction and SqlConnection.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class JobTrucks : DataAccessBase<JobTruckData>
    {
        public JobTrucks() : base("JobTruck")
        {
        }

        public JobTruckData LoadJobTruckByJobTruckID(string id)
        {
            // Key name "JobTruckID".
            return LoadByID("JobTruckID", id);
        }

        public JobTruckData LoadJobTruckByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateJobTruck(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            // This class declares no DataSet-only overload, so updates through it use this form.
            return Update(data, tx, conn);
        }
    }
}
