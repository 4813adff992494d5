/*
 * Builds a DataSet with one VOrderGoods table of a string HKEGoodsID and two integer columns,
 * DispatchPieces and Pieces.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class VOrderGoodsData : DataSet
    {
        public VOrderGoodsData()
        {
            DataTable table = Tables.Add("VOrderGoods");
            table.Columns.Add("HKEGoodsID", typeof(string));
            table.Columns.Add("DispatchPieces", typeof(int));
            table.Columns.Add("Pieces", typeof(int));
        }
    }
}
