/*
 * Builds a DataSet with one empty HKEGoods table of seventeen columns. GrossWeight, Measurement
 * and Pieces are decimal. All the others are strings, including GoodsValue, OriginalPieces and the
 * four unit-price columns.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class HKEGoodsData : DataSet
    {
        public HKEGoodsData()
        {
            DataTable table = Tables.Add("HKEGoods");
            table.Columns.Add("HKEGoodsID", typeof(string));
            table.Columns.Add("GoodsMarkNo", typeof(string));
            table.Columns.Add("GoodsName", typeof(string));
            table.Columns.Add("GoodsValue", typeof(string));
            table.Columns.Add("GrossWeight", typeof(decimal));
            table.Columns.Add("HKEDispatchID", typeof(string));
            table.Columns.Add("HKEGoodsStatusID", typeof(string));
            table.Columns.Add("HKEOrderID", typeof(string));
            table.Columns.Add("Measurement", typeof(decimal));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("OriginalPieces", typeof(string));
            table.Columns.Add("Pieces", typeof(decimal));
            // SourceHKEGoodsID sits in the same table as HKEGoodsID, but no DataRelation or
            // constraint ties the two, so any string is accepted here.
            table.Columns.Add("SourceHKEGoodsID", typeof(string));
            table.Columns.Add("UnitPriceMeasurementHKD", typeof(string));
            table.Columns.Add("UnitPriceMeasurementRMB", typeof(string));
            table.Columns.Add("UnitPriceWeightHKD", typeof(string));
            table.Columns.Add("UnitPriceWeightRMB", typeof(string));
        }
    }
}
