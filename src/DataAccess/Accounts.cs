/*
 * Wraps DataAccessBase for the Account table: loads by AccountID or by a condition, and saves
 * changes with or without a caller-supplied transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class Accounts : DataAccessBase<AccountData>
    {
        public Accounts() : base("Account")
        {
        }

        public AccountData LoadAccountByAccountID(string id)
        {
            return LoadByID("AccountID", id);
        }

        public AccountData LoadAccountByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateAccount(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Transaction and connection come from the caller, and this class leaves their lifetime
        /// entirely to the caller.
        /// </summary>
        public bool UpdateAccount(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
