/*
 * Delegates BranchBank reads and writes to DataAccessBase, using BranchBankID as the key column
 * and passing condition text through unchanged.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class BranchBanks : DataAccessBase<BranchBankData>
    {
        public BranchBanks() : base("BranchBank")
        {
        }

        public BranchBankData LoadBranchBankByBranchBankID(string id)
        {
            return LoadByID("BranchBankID", id);
        }

        public BranchBankData LoadBranchBankByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateBranchBank(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Passes the caller's transaction and connection on to the base Update; nothing here
        /// commits or disposes them.
        /// </summary>
        public bool UpdateBranchBank(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
