/*
 * Declares only a condition-based load for JobCheckListCondition records, forwarded to
 * DataAccessBase, with no ID lookup or update of its own.
 */
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class JobCheckListConditions : DataAccessBase<JobCheckListConditionData>
    {
        public JobCheckListConditions() : base("JobCheckListCondition")
        {
        }

        public JobCheckListConditionData LoadJobCheckListConditionByCondition(string condition)
        {
            return LoadByCondition(condition);
        }
    }
}
