/*
 * Builds a DataSet with one Stack table of two string columns, StackID and Memo, empty until the
 * caller fills it.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class StackData : DataSet
    {
        public StackData()
        {
            DataTable table = Tables.Add("Stack");
            table.Columns.Add("StackID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
