/*
 * Builds a DataSet with a single OrderFormPickInfo table whose three string columns hold its own
 * ID, a memo and an OrderFormID value.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class OrderFormPickInfoData : DataSet
    {
        public OrderFormPickInfoData()
        {
            DataTable table = Tables.Add("OrderFormPickInfo");
            table.Columns.Add("OrderFormPickInfoID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("OrderFormID", typeof(string));
        }
    }
}
