/*
 * Creates a DataSet with one SCustomer table of two string columns; with no primary key set,
 * repeated SCustomerID values are allowed.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SCustomerData : DataSet
    {
        public SCustomerData()
        {
            DataTable table = Tables.Add("SCustomer");
            table.Columns.Add("SCustomerID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
