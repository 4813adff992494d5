/*
 * Forwards IDConfig loads and updates to DataAccessBase without adding any logic of its own.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class IDConfigs : DataAccessBase<IDConfigData>
    {
        public IDConfigs() : base("IDConfig")
        {
        }

        public IDConfigData LoadIDConfigByIDConfigID(string id)
        {
            // Lookup uses the key name "IDConfigID".
            return LoadByID("IDConfigID", id);
        }

        public IDConfigData LoadIDConfigByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateIDConfig(DataSet data)
        {
            // DataSet goes straight to the base Update.
            return Update(data);
        }
    }
}
