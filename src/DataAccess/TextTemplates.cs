/*
 * Binds DataAccessBase to the name "TextTemplate". Loads by the "TextTemplateID" key or by a
 * condition, and saves a DataSet, all forwarded unchanged to the base class.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class TextTemplates : DataAccessBase<TextTemplateData>
    {
        public TextTemplates() : base("TextTemplate")
        {
        }

        public TextTemplateData LoadTextTemplateByTextTemplateID(string id)
        {
            return LoadByID("TextTemplateID", id);
        }

        public TextTemplateData LoadTextTemplateByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateTextTemplate(DataSet data)
        {
            return Update(data);
        }
    }
}
