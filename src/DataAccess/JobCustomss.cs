/*
 * Pass-through data access for JobCustoms records; the constructor passes "JobCustoms" to
 * DataAccessBase and every method forwards its arguments.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class JobCustomss : DataAccessBase<JobCustomsData>
    {
        public JobCustomss() : base("JobCustoms")
        {
        }

        public JobCustomsData LoadJobCustomsByJobCustomsID(string id)
        {
            // Matches on "JobCustomsID".
            return LoadByID("JobCustomsID", id);
        }

        public JobCustomsData LoadJobCustomsByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateJobCustoms(DataSet data)
        {
            return Update(data);
        }

        public bool UpdateJobCustoms(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            // For writes with a caller's SqlTransaction and SqlConnection, which are forwarded as
            // given.
            return Update(data, tx, conn);
        }
    }
}
