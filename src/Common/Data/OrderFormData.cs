/*
 * Provides a DataSet with one empty OrderForm table of three string columns: OrderFormID, Memo and
 * OrderFormStatusID, in that order.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class OrderFormData : DataSet
    {
        public OrderFormData()
        {
            DataTable table = Tables.Add("OrderForm");
            table.Columns.Add("OrderFormID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("OrderFormStatusID", typeof(string));
        }
    }
}
