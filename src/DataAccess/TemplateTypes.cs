/*
 * Binds DataAccessBase to the name "TemplateType" and offers only a load by condition, passed on
 * unchanged.
 */
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class TemplateTypes : DataAccessBase<TemplateTypeData>
    {
        public TemplateTypes() : base("TemplateType")
        {
        }

        public TemplateTypeData LoadTemplateTypeByCondition(string condition)
        {
            return LoadByCondition(condition);
        }
    }
}
