/*
 * Thin data-access wrapper for EBooking records: each method forwards straight to DataAccessBase,
 * adding only the key name or passing its argument through unchanged.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class EBookings : DataAccessBase<EBookingData>
    {
        public EBookings() : base("EBooking")
        {
        }

        public EBookingData LoadEBookingByEBookingID(string id)
        {
            // Looks up by the "EBookingID" key.
            return LoadByID("EBookingID", id);
        }

        public EBookingData LoadEBookingByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateEBooking(DataSet data)
        {
            return Update(data);
        }
    }
}
