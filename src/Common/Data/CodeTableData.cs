/*
 * Defines a CodeTable table where each row pairs an ID and a TableName with DefCN and DefEN texts.
 * No constraint is set, so the same ID may appear under several TableName values.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CodeTableData : DataSet
    {
        public CodeTableData()
        {
            DataTable table = Tables.Add("CodeTable");
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("TableName", typeof(string));
            table.Columns.Add("DefCN", typeof(string));
            table.Columns.Add("DefEN", typeof(string));
        }
    }
}
