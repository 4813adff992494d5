/*
 * Provides a DataSet with one empty OrderFormBalance table of three string columns. OrderFormID is
 * added after Memo as the last column.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class OrderFormBalanceData : DataSet
    {
        public OrderFormBalanceData()
        {
            DataTable table = Tables.Add("OrderFormBalance");
            table.Columns.Add("OrderFormBalanceID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("OrderFormID", typeof(string));
        }
    }
}
