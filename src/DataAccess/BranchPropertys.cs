/*
 * Wraps DataAccessBase for the BranchProperty table, offering only a condition-based load and an
 * update that takes the caller's transaction and connection.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class BranchPropertys : DataAccessBase<BranchPropertyData>
    {
        public BranchPropertys() : base("BranchProperty")
        {
        }

        public BranchPropertyData LoadBranchPropertyByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// This is the only save path here, so every update needs a transaction and connection from
        /// the caller.
        /// </summary>
        public bool UpdateBranchProperty(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
