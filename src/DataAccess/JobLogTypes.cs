/*
 * Wraps DataAccessBase for JobLogType records; each of the three methods is a single forwarding
 * call.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class JobLogTypes : DataAccessBase<JobLogTypeData>
    {
        public JobLogTypes() : base("JobLogType")
        {
        }

        public JobLogTypeData LoadJobLogTypeByJobLogTypeID(string id)
        {
            // Key name is "JobLogTypeID".
            return LoadByID("JobLogTypeID", id);
        }

        public JobLogTypeData LoadJobLogTypeByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateJobLogType(DataSet data)
        {
            // Hands the DataSet to the base Update.
            return Update(data);
        }
    }
}
