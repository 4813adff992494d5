/*
 * Creates a DataSet with one SMission table of two string columns; no primary key means duplicate
 * SMissionID values are accepted.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SMissionData : DataSet
    {
        public SMissionData()
        {
            DataTable table = Tables.Add("SMission");
            table.Columns.Add("SMissionID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
