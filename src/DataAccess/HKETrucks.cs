/*
 * Load and update access for HKETruck records, each method a one-line call into DataAccessBase;
 * this class declares no transactional Update overload.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class HKETrucks : DataAccessBase<HKETruckData>
    {
        public HKETrucks() : base("HKETruck")
        {
        }

        public HKETruckData LoadHKETruckByHKETruckID(string id)
        {
            // Key name "HKETruckID".
            return LoadByID("HKETruckID", id);
        }

        public HKETruckData LoadHKETruckByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// Update takes only the DataSet.
        /// </summary>
        public bool UpdateHKETruck(DataSet data)
        {
            return Update(data);
        }
    }
}
