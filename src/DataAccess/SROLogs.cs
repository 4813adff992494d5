/*
 * Typed access to the SROLog table: ID lookup on SROLogID, condition lookup, and saves that either
 * stand alone or join the caller's transaction and connection.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SROLogs : DataAccessBase<SROLogData>
    {
        public SROLogs() : base("SROLog")
        {
        }

        public SROLogData LoadSROLogBySROLogID(string id)
        {
            return LoadByID("SROLogID", id);
        }

        /// <summary>
        /// The condition text is forwarded untouched; building it is the caller's job.
        /// </summary>
        public SROLogData LoadSROLogByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSROLog(DataSet data)
        {
            return Update(data);
        }

        public bool UpdateSROLog(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
