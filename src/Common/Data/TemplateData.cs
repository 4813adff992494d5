/*
 * Builds a DataSet with one Template table of string TemplateID and TemplateDesc plus an integer
 * VersionNumber that reads DBNull until set.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class TemplateData : DataSet
    {
        public TemplateData()
        {
            DataTable table = Tables.Add("Template");
            table.Columns.Add("TemplateID", typeof(string));
            table.Columns.Add("TemplateDesc", typeof(string));
            table.Columns.Add("VersionNumber", typeof(int));
        }
    }
}
