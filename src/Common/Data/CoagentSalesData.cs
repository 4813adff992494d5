/*
 * Defines a CoagentSales table holding a CoagentSalesID string and a Memo string per row.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CoagentSalesData : DataSet
    {
        public CoagentSalesData()
        {
            DataTable table = Tables.Add("CoagentSales");
            table.Columns.Add("CoagentSalesID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
