/*
 * Wraps DataAccessBase for the CoagentFactory table, offering lookup by CoagentFactoryID, a
 * condition query and a plain update.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class CoagentFactorys : DataAccessBase<CoagentFactoryData>
    {
        public CoagentFactorys() : base("CoagentFactory")
        {
        }

        public CoagentFactoryData LoadCoagentFactoryByCoagentFactoryID(string id)
        {
            return LoadByID("CoagentFactoryID", id);
        }

        public CoagentFactoryData LoadCoagentFactoryByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// Returns whatever the base Update reports; there is no transactional save here.
        /// </summary>
        public bool UpdateCoagentFactory(DataSet data)
        {
            return Update(data);
        }
    }
}
