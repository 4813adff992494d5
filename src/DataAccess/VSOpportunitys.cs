/*
 * Binds DataAccessBase to the name "VSOpportunity" and exposes just a load by condition, with no
 * update.
 */
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class VSOpportunitys : DataAccessBase<VSOpportunityData>
    {
        public VSOpportunitys() : base("VSOpportunity")
        {
        }

        public VSOpportunityData LoadVSOpportunityByCondition(string condition)
        {
            return LoadByCondition(condition);
        }
    }
}
