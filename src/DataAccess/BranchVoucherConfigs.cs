/*
 * Gives condition-based loading and transactional saving for the BranchVoucherConfig table, both
 * delegated to DataAccessBase.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class BranchVoucherConfigs : DataAccessBase<BranchVoucherConfigData>
    {
        public BranchVoucherConfigs() : base("BranchVoucherConfig")
        {
        }

        public BranchVoucherConfigData LoadBranchVoucherConfigByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// The only update overload; the caller supplies the transaction and connection and keeps
        /// control of both.
        /// </summary>
        public bool UpdateBranchVoucherConfig(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
