/*
 * Only a condition-based load for JobCheckList data is declared, delegated directly to
 * DataAccessBase.
 */
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class JobCheckLists : DataAccessBase<JobCheckListData>
    {
        public JobCheckLists() : base("JobCheckList")
        {
        }

        public JobCheckListData LoadJobCheckListByCondition(string condition)
        {
            return LoadByCondition(condition);
        }
    }
}
