/*
 * Delegates Consol table access to DataAccessBase, with ConsolID as the lookup key and updates
 * with or without a caller's transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class Consols : DataAccessBase<ConsolData>
    {
        public Consols() : base("Consol")
        {
        }

        public ConsolData LoadConsolByConsolID(string id)
        {
            return LoadByID("ConsolID", id);
        }

        public ConsolData LoadConsolByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateConsol(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// The transaction and connection are only passed on; this class does not end or dispose
        /// them.
        /// </summary>
        public bool UpdateConsol(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
