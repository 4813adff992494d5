/*
 * Creates a DataSet containing one SCustomerActivity table with two string columns,
 * SCustomerActivityID and Memo, and no rows until filled.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SCustomerActivityData : DataSet
    {
        public SCustomerActivityData()
        {
            DataTable table = Tables.Add("SCustomerActivity");
            table.Columns.Add("SCustomerActivityID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
