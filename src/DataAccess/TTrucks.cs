/*
 * Typed access to the TTruck table through the base, keyed on TTruckID.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class TTrucks : DataAccessBase<TTruckData>
    {
        public TTrucks() : base("TTruck")
        {
        }

        public TTruckData LoadTTruckByTTruckID(string id)
        {
            return LoadByID("TTruckID", id);
        }

        public TTruckData LoadTTruckByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// The ref DataSet is never reassigned here, so the caller's variable is unchanged after
        /// the save.
        /// </summary>
        public bool UpdateTTruck(ref DataSet data)
        {
            return Update(data);
        }
    }
}
