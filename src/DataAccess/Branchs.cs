/*
 * Wraps DataAccessBase for the Branch table: loads by BranchID or by a condition, and saves with
 * or without a caller's transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class Branchs : DataAccessBase<BranchData>
    {
        public Branchs() : base("Branch")
        {
        }

        public BranchData LoadBranchByBranchID(string id)
        {
            return LoadByID("BranchID", id);
        }

        public BranchData LoadBranchByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateBranch(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// This class passes the transaction and connection through untouched and never closes
        /// either.
        /// </summary>
        public bool UpdateBranch(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
