/*
 * Table-specific wrapper around DataAccessBase for the AccountFund table; each method forwards to
 * the base class, with AccountFundID as the key column for single-row loads.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class AccountFunds : DataAccessBase<AccountFundData>
    {
        public AccountFunds() : base("AccountFund")
        {
        }

        public AccountFundData LoadAccountFundByAccountFundID(string id)
        {
            return LoadByID("AccountFundID", id);
        }

        public AccountFundData LoadAccountFundByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateAccountFund(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// The caller's transaction and connection pass straight through; this class never opens,
        /// commits or closes them.
        /// </summary>
        public bool UpdateAccountFund(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
