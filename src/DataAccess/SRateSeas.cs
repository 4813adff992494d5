/*
 * Typed wrapper over the base for the SRateSea table, with lookups by SRateSeaID or condition and
 * two save overloads that differ only in the transaction arguments.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SRateSeas : DataAccessBase<SRateSeaData>
    {
        public SRateSeas() : base("SRateSea")
        {
        }

        public SRateSeaData LoadSRateSeaBySRateSeaID(string id)
        {
            return LoadByID("SRateSeaID", id);
        }

        public SRateSeaData LoadSRateSeaByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSRateSea(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Passes the caller's transaction and connection to the base.
        /// </summary>
        public bool UpdateSRateSea(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
