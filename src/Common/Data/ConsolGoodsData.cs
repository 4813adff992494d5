/*
 * Defines a ConsolGoods table whose rows point to a ConsolTruck through ConsolTruckID rather than
 * directly to a Consol. Constants are provided for the table and key names.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class ConsolGoodsData : DataSet
    {
        public const string CONSOLGOODS_TABLE = "ConsolGoods";
        public const string CONSOLGOODSID_FIELD = "ConsolGoodsID";

        public ConsolGoodsData()
        {
            DataTable table = Tables.Add("ConsolGoods");
            table.Columns.Add("ConsolGoodsID", typeof(string));
            table.Columns.Add("ConsolTruckID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
