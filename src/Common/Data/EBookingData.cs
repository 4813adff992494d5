/*
 * Provides a DataSet with one empty EBooking table of five string columns, from EBookingID through
 * Memo, which a caller fills.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class EBookingData : DataSet
    {
        public EBookingData()
        {
            DataTable table = Tables.Add("EBooking");
            table.Columns.Add("EBookingID", typeof(string));
            table.Columns.Add("CustomerName", typeof(string));
            table.Columns.Add("CustomerPIC", typeof(string));
            table.Columns.Add("AcceptMobile", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
