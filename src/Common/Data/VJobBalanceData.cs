/*
 * Creates a DataSet with one VJobBalance table that holds only a string JobBalanceID column.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class VJobBalanceData : DataSet
    {
        public VJobBalanceData()
        {
            DataTable table = Tables.Add("VJobBalance");
            table.Columns.Add("JobBalanceID", typeof(string));
        }
    }
}
