/*
 * Wraps DataAccessBase for the ConsolBalance table, looking rows up by ConsolBalanceID or by
 * condition and saving either standalone or within a caller's transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class ConsolBalances : DataAccessBase<ConsolBalanceData>
    {
        public ConsolBalances() : base("ConsolBalance")
        {
        }

        public ConsolBalanceData LoadConsolBalanceByConsolBalanceID(string id)
        {
            return LoadByID("ConsolBalanceID", id);
        }

        public ConsolBalanceData LoadConsolBalanceByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateConsolBalance(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// The caller's transaction and connection are only forwarded; committing and closing stay
        /// with the caller.
        /// </summary>
        public bool UpdateConsolBalance(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
