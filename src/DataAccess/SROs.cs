/*
 * Loads SRO rows by SROID or condition and saves DataSet changes through the base, optionally
 * sharing a caller's transaction and connection.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SROs : DataAccessBase<SROData>
    {
        public SROs() : base("SRO")
        {
        }

        public SROData LoadSROBySROID(string id)
        {
            return LoadByID("SROID", id);
        }

        public SROData LoadSROByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSRO(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Forwards the caller's transaction and connection along with the DataSet.
        /// </summary>
        public bool UpdateSRO(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
