/*
 * Loads SResource rows by SResourceID or a condition and saves a DataSet, delegating every call to
 * the base class bound to the SResource table.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SResources : DataAccessBase<SResourceData>
    {
        public SResources() : base("SResource")
        {
        }

        public SResourceData LoadSResourceBySResourceID(string id)
        {
            return LoadByID("SResourceID", id);
        }

        public SResourceData LoadSResourceByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSResource(DataSet data)
        {
            return Update(data);
        }
    }
}
