/*
 * Defines a CJobTruck table containing only a CJobTruckID string and a Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CJobTruckData : DataSet
    {
        public CJobTruckData()
        {
            DataTable table = Tables.Add("CJobTruck");
            table.Columns.Add("CJobTruckID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
