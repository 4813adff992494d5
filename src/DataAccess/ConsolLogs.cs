/*
 * Wraps DataAccessBase for the ConsolLog table: loads by ConsolLogID or by condition, and saves
 * alone or inside a caller's transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class ConsolLogs : DataAccessBase<ConsolLogData>
    {
        public ConsolLogs() : base("ConsolLog")
        {
        }

        public ConsolLogData LoadConsolLogByConsolLogID(string id)
        {
            return LoadByID("ConsolLogID", id);
        }

        public ConsolLogData LoadConsolLogByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateConsolLog(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Forwards the transaction and connection unchanged, leaving their whole lifetime to the
        /// caller.
        /// </summary>
        public bool UpdateConsolLog(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
