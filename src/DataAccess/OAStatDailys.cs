/*
 * Forwards OAStatDaily loads and updates to DataAccessBase, including an Update overload carrying
 * a caller's SqlTransaction and SqlConnection.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class OAStatDailys : DataAccessBase<OAStatDailyData>
    {
        public OAStatDailys() : base("OAStatDaily")
        {
        }

        public OAStatDailyData LoadOAStatDailyByOAStatDailyID(string id)
        {
            // Lookup key name is "OAStatDailyID".
            return LoadByID("OAStatDailyID", id);
        }

        public OAStatDailyData LoadOAStatDailyByCondition(string condition)
        {
            // The condition string is passed through unchanged.
            return LoadByCondition(condition);
        }

        public bool UpdateOAStatDaily(DataSet data)
        {
            return Update(data);
        }

        public bool UpdateOAStatDaily(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            // Transaction and connection pass through as given.
            return Update(data, tx, conn);
        }
    }
}
