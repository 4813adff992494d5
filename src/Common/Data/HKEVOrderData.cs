/*
 * Builds a DataSet with one empty HKEVOrder table of twenty-eight columns. They cover places,
 * consignee and shipper contact details, status and mode IDs, and creator and updater fields. Only
 * CreateTime (DateTime) and IsDispatched (int) are not strings.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class HKEVOrderData : DataSet
    {
        public HKEVOrderData()
        {
            // The table is named HKEVOrder, but its ID column is HKEOrderID, the same column name
            // that HKEBalance and HKEGoods use, so rows from those DataSets can be matched on that
            // value.
            DataTable table = Tables.Add("HKEVOrder");
            table.Columns.Add("HKEOrderID", typeof(string));
            table.Columns.Add("BeginPlaceID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("ConsignDate", typeof(string));
            table.Columns.Add("ConsigneeAddress", typeof(string));
            table.Columns.Add("ConsigneeID", typeof(string));
            table.Columns.Add("ConsigneeMobile", typeof(string));
            table.Columns.Add("ConsigneePic", typeof(string));
            table.Columns.Add("ConsigneeTel", typeof(string));
            table.Columns.Add("CreateTime", typeof(DateTime));
            table.Columns.Add("Creator", typeof(string));
            table.Columns.Add("DeliveryPlaceID", typeof(string));
            table.Columns.Add("GoodsMarkNo", typeof(string));
            table.Columns.Add("HKDExchangeRate", typeof(string));
            table.Columns.Add("HKEOrderStatusID", typeof(string));
            table.Columns.Add("HKEPayModeID", typeof(string));
            table.Columns.Add("HKEPickGoodsModeID", typeof(string));
            // IsCash holds text while IsDispatched holds an int. Code that reads them must cast to
            // string and int respectively, and must handle DBNull for an unset cell.
            table.Columns.Add("IsCash", typeof(string));
            table.Columns.Add("IsDispatched", typeof(int));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("SalesID", typeof(string));
            table.Columns.Add("ShipperAddress", typeof(string));
            table.Columns.Add("ShipperID", typeof(string));
            table.Columns.Add("ShipperMobile", typeof(string));
            table.Columns.Add("ShipperPic", typeof(string));
            table.Columns.Add("ShipperTel", typeof(string));
            table.Columns.Add("Updater", typeof(string));
            table.Columns.Add("UpdateTime", typeof(string));
        }
    }
}
