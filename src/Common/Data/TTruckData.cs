/*
 * Creates a DataSet with one TTruck table of three string columns, TTruckID, TTruckDec and
 * TTruckNumber, so the number is kept as text.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class TTruckData : DataSet
    {
        public TTruckData()
        {
            DataTable table = Tables.Add("TTruck");
            table.Columns.Add("TTruckID", typeof(string));
            table.Columns.Add("TTruckDec", typeof(string));
            table.Columns.Add("TTruckNumber", typeof(string));
        }
    }
}
