/*
 * Builds a DataSet with one StatTrend table holding a single string StatName column, exposed
 * through a getter by name.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class StatTrendData : DataSet
    {
        public StatTrendData()
        {
            DataTable table = Tables.Add("StatTrend");
            table.Columns.Add("StatName", typeof(string));
        }

        public DataTable StatTrend
        {
            get { return Tables["StatTrend"]; }
        }
    }
}
