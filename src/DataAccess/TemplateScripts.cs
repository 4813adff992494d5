/*
 * Binds DataAccessBase to the name "TemplateScript". Loads by the "TemplateScriptID" key or by a
 * condition, and updates from a DataSet.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class TemplateScripts : DataAccessBase<TemplateScriptData>
    {
        public TemplateScripts() : base("TemplateScript")
        {
        }

        public TemplateScriptData LoadTemplateScriptByTemplateScriptID(string id)
        {
            return LoadByID("TemplateScriptID", id);
        }

        public TemplateScriptData LoadTemplateScriptByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// Unlike the tax invoice classes, there is no transaction overload here.
        /// </summary>
        public bool UpdateTemplateScript(DataSet data)
        {
            return Update(data);
        }
    }
}
