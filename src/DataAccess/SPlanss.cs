/*
 * Wraps the base for the SPlans table, keyed on SPlansID.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SPlanss : DataAccessBase<SPlansData>
    {
        public SPlanss() : base("SPlans")
        {
        }

        public SPlansData LoadSPlansBySPlansID(string id)
        {
            return LoadByID("SPlansID", id);
        }

        public SPlansData LoadSPlansByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// Although declared ref, the DataSet is only passed on to the base and never reassigned,
        /// so the caller's reference is left unchanged.
        /// </summary>
        public bool UpdateSPlans(ref DataSet data)
        {
            return Update(data);
        }
    }
}
