/*
 * Thin ObjectVersion wrapper over DataAccessBase: one-line load by ID, load by condition, and
 * DataSet update.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class ObjectVersions : DataAccessBase<ObjectVersionData>
    {
        public ObjectVersions() : base("ObjectVersion")
        {
        }

        public ObjectVersionData LoadObjectVersionByObjectVersionID(string id)
        {
            // ID lookups use the key name "ObjectVersionID".
            return LoadByID("ObjectVersionID", id);
        }

        public ObjectVersionData LoadObjectVersionByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateObjectVersion(DataSet data)
        {
            // No transactional overload is declared here.
            return Update(data);
        }
    }
}
