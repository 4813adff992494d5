/*
 * Defines a DataSet holding one empty table, CustomerAdvice, with two string columns:
 * CustomerAdviceID and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CustomerAdviceData : DataSet
    {
        public CustomerAdviceData()
        {
            DataTable table = Tables.Add("CustomerAdvice");
            table.Columns.Add("CustomerAdviceID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
