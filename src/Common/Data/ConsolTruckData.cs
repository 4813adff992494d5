/*
 * Defines a ConsolTruck table whose rows belong to a Consol through ConsolID and carry their own
 * ID and a Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class ConsolTruckData : DataSet
    {
        public ConsolTruckData()
        {
            DataTable table = Tables.Add("ConsolTruck");
            table.Columns.Add("ConsolTruckID", typeof(string));
            table.Columns.Add("ConsolID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
