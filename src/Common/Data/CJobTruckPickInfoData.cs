/*
 * Defines a CJobTruckPickInfo table whose rows hang off a CJobTruck row through CJobTruckID, with
 * their own ID and a Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CJobTruckPickInfoData : DataSet
    {
        public CJobTruckPickInfoData()
        {
            DataTable table = Tables.Add("CJobTruckPickInfo");
            table.Columns.Add("CJobTruckPickInfoID", typeof(string));
            table.Columns.Add("CJobTruckID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
