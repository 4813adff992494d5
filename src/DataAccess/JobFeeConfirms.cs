/*
 * Thin JobFeeConfirm wrapper on DataAccessBase: one-line load by ID, load by condition, and
 * DataSet update.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class JobFeeConfirms : DataAccessBase<JobFeeConfirmData>
    {
        public JobFeeConfirms() : base("JobFeeConfirm")
        {
        }

        public JobFeeConfirmData LoadJobFeeConfirmByJobFeeConfirmID(string id)
        {
            // Key name passed is "JobFeeConfirmID".
            return LoadByID("JobFeeConfirmID", id);
        }

        public JobFeeConfirmData LoadJobFeeConfirmByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateJobFeeConfirm(DataSet data)
        {
            // Only the DataSet is passed; this class declares no transaction overload.
            return Update(data);
        }
    }
}
