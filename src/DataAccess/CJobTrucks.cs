/*
 * Wraps DataAccessBase for the CJobTruck table, loading by CJobTruckID or by condition and saving
 * standalone or within a caller's transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class CJobTrucks : DataAccessBase<CJobTruckData>
    {
        public CJobTrucks() : base("CJobTruck")
        {
        }

        public CJobTruckData LoadCJobTruckByCJobTruckID(string id)
        {
            return LoadByID("CJobTruckID", id);
        }

        public CJobTruckData LoadCJobTruckByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateCJobTruck(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Forwards the caller's transaction and connection unchanged and leaves their lifetime to
        /// the caller.
        /// </summary>
        public bool UpdateCJobTruck(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
