/*
 * Wraps DataAccessBase for the ConsolTruck table, loading by ConsolTruckID or by condition and
 * saving standalone or within a caller's transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class ConsolTrucks : DataAccessBase<ConsolTruckData>
    {
        public ConsolTrucks() : base("ConsolTruck")
        {
        }

        public ConsolTruckData LoadConsolTruckByConsolTruckID(string id)
        {
            return LoadByID("ConsolTruckID", id);
        }

        public ConsolTruckData LoadConsolTruckByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateConsolTruck(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Forwards the caller's transaction and connection and leaves committing and closing to
        /// the caller.
        /// </summary>
        public bool UpdateConsolTruck(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
