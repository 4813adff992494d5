/*
 * Defines an empty DataSet with one VTTruckSource table whose schema is fixed in the constructor,
 * with no rows, keys or constraints added. Most columns, including the 20/40 completed and
 * leavings values and the booking time, are typed as string, so callers convert them themselves.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class VTTruckSourceData : DataSet
    {
        public VTTruckSourceData()
        {
            DataTable table = Tables.Add("VTTruckSource");
            table.Columns.Add("TTruckSourceID", typeof(string));
            table.Columns.Add("20Completed", typeof(string));
            table.Columns.Add("20Leavings", typeof(string));
            table.Columns.Add("40Completed", typeof(string));
            table.Columns.Add("40Leavings", typeof(string));
            table.Columns.Add("Address", typeof(string));
            table.Columns.Add("BLNo", typeof(string));
            // BookingTime is a string column, unlike CreateTime below, so a date stored here is
            // held as text.
            table.Columns.Add("BookingTime", typeof(string));
            // The two container counts are the only int columns; assigning a value that cannot
            // convert to Int32 makes the row assignment throw.
            table.Columns.Add("Container20Number", typeof(int));
            table.Columns.Add("Container40Number", typeof(int));
            table.Columns.Add("CreateTime", typeof(DateTime));
            table.Columns.Add("Creator", typeof(string));
            table.Columns.Add("CustomerFAX", typeof(string));
            table.Columns.Add("CustomerID", typeof(string));
            table.Columns.Add("CustomerMobile", typeof(string));
            table.Columns.Add("CustomerPIC", typeof(string));
            table.Columns.Add("CustomerTEL", typeof(string));
            table.Columns.Add("DeliveryStackID", typeof(string));
            table.Columns.Add("GoodsName", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("PickupStackID", typeof(string));
            table.Columns.Add("TJobModeID", typeof(string));
            table.Columns.Add("TJobTypeID", typeof(string));
            table.Columns.Add("TRegionID", typeof(string));
            table.Columns.Add("TTruckSourceStatusID", typeof(string));
        }
    }
}
