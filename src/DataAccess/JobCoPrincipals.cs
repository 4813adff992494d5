/*
 * JobCoPrincipal records are loaded and updated via DataAccessBase; each method is a single
 * forwarding call, and updates come in a DataSet-only form and one using a caller's transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class JobCoPrincipals : DataAccessBase<JobCoPrincipalData>
    {
        public JobCoPrincipals() : base("JobCoPrincipal")
        {
        }

        public JobCoPrincipalData LoadJobCoPrincipalByJobCoPrincipalID(string id)
        {
            // Key name "JobCoPrincipalID".
            return LoadByID("JobCoPrincipalID", id);
        }

        public JobCoPrincipalData LoadJobCoPrincipalByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateJobCoPrincipal(DataSet data)
        {
            return Update(data);
        }

        public bool UpdateJobCoPrincipal(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            // Caller supplies the transaction and connection.
            return Update(data, tx, conn);
        }
    }
}
