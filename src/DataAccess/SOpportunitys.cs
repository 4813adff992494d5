/*
 * Reads SOpportunity rows by SOpportunityID or a condition string and writes DataSet changes back.
 * Each method is a single call into the base bound to the SOpportunity table.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SOpportunitys : DataAccessBase<SOpportunityData>
    {
        public SOpportunitys() : base("SOpportunity")
        {
        }

        public SOpportunityData LoadSOpportunityBySOpportunityID(string id)
        {
            return LoadByID("SOpportunityID", id);
        }

        public SOpportunityData LoadSOpportunityByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSOpportunity(DataSet data)
        {
            return Update(data);
        }
    }
}
