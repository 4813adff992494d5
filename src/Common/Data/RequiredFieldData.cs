/*
 * Builds a DataSet with one RequiredField table whose two string columns are RequiredFieldID and
 * Memo, starting with no rows.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class RequiredFieldData : DataSet
    {
        public RequiredFieldData()
        {
            DataTable table = Tables.Add("RequiredField");
            table.Columns.Add("RequiredFieldID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
