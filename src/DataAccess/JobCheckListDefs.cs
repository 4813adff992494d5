/*
 * Declares just a condition-based load of JobCheckListDef data, forwarded straight to
 * DataAccessBase; no ID lookup or update.
 */
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class JobCheckListDefs : DataAccessBase<JobCheckListDefData>
    {
        public JobCheckListDefs() : base("JobCheckListDef")
        {
        }

        public JobCheckListDefData LoadJobCheckListDefByCondition(string condition)
        {
            return LoadByCondition(condition);
        }
    }
}
