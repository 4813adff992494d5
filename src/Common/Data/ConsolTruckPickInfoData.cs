/*
 * Defines a ConsolTruckPickInfo table whose rows hang off a ConsolTruck through ConsolTruckID,
 * each with its own ID and a Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class ConsolTruckPickInfoData : DataSet
    {
        public ConsolTruckPickInfoData()
        {
            DataTable table = Tables.Add("ConsolTruckPickInfo");
            table.Columns.Add("ConsolTruckPickInfoID", typeof(string));
            table.Columns.Add("ConsolTruckID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
