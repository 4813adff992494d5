/*
 * Data access for OAStatDailyTarget records via DataAccessBase: the class adds the name
 * "OAStatDailyTarget" and key name "OAStatDailyTargetID", and offers updates alone or with a
 * caller's transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class OAStatDailyTargets : DataAccessBase<OAStatDailyTargetData>
    {
        public OAStatDailyTargets() : base("OAStatDailyTarget")
        {
        }

        public OAStatDailyTargetData LoadOAStatDailyTargetByOAStatDailyTargetID(string id)
        {
            return LoadByID("OAStatDailyTargetID", id);
        }

        public OAStatDailyTargetData LoadOAStatDailyTargetByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateOAStatDailyTarget(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// The SqlTransaction and SqlConnection come from the caller and are passed to the base
        /// Update.
        /// </summary>
        public bool UpdateOAStatDailyTarget(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
