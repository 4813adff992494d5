/*
 * Builds an empty DataSet whose single VSCustomer table has two string columns, a customer ID and
 * a memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class VSCustomerData : DataSet
    {
        public VSCustomerData()
        {
            DataTable table = Tables.Add("VSCustomer");
            table.Columns.Add("SCustomerID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
