/*
 * Loads TTruckSource rows by TTruckSourceID or by a condition and saves a DataSet without a caller
 * transaction, forwarding each call to the base bound to TTruckSource.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class TTruckSources : DataAccessBase<TTruckSourceData>
    {
        public TTruckSources() : base("TTruckSource")
        {
        }

        public TTruckSourceData LoadTTruckSourceByTTruckSourceID(string id)
        {
            return LoadByID("TTruckSourceID", id);
        }

        public TTruckSourceData LoadTTruckSourceByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateTTruckSource(DataSet data)
        {
            return Update(data);
        }
    }
}
