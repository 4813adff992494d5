/*
 * Creates a DataSet with one TemplateScript table of two string columns, TemplateScriptID and
 * Memo, initially empty.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class TemplateScriptData : DataSet
    {
        public TemplateScriptData()
        {
            DataTable table = Tables.Add("TemplateScript");
            table.Columns.Add("TemplateScriptID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
