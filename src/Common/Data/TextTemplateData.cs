/*
 * Creates a DataSet with one TextTemplate table of two string columns, TextTemplateID and Memo,
 * starting with no rows.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class TextTemplateData : DataSet
    {
        public TextTemplateData()
        {
            DataTable table = Tables.Add("TextTemplate");
            table.Columns.Add("TextTemplateID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
