/*
 * Defines a DataSet with one empty HKETruck table holding two string columns, HKETruckID and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class HKETruckData : DataSet
    {
        public HKETruckData()
        {
            DataTable table = Tables.Add("HKETruck");
            table.Columns.Add("HKETruckID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
