/*
 * Builds a DataSet with one TemplateType table holding only a string TemplateTypeID column.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class TemplateTypeData : DataSet
    {
        public TemplateTypeData()
        {
            DataTable table = Tables.Add("TemplateType");
            table.Columns.Add("TemplateTypeID", typeof(string));
        }
    }
}
