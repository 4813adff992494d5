/*
 * Binds DataAccessBase to the name "Template". Loads by the "TemplateID" key or by a condition,
 * and updates from a DataSet, each through a single base call.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class Templates : DataAccessBase<TemplateData>
    {
        public Templates() : base("Template")
        {
        }

        public TemplateData LoadTemplateByTemplateID(string id)
        {
            return LoadByID("TemplateID", id);
        }

        public TemplateData LoadTemplateByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateTemplate(DataSet data)
        {
            return Update(data);
        }
    }
}
