/*
 * Builds a DataSet with one SCustomerContact table of three string columns: its own ID, a memo,
 * and SCustomerID, named like SCustomerData's ID column.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SCustomerContactData : DataSet
    {
        public SCustomerContactData()
        {
            DataTable table = Tables.Add("SCustomerContact");
            table.Columns.Add("SCustomerContactID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("SCustomerID", typeof(string));
        }
    }
}
