/*
 * Wraps DataAccessBase for HKEBalance records, adding only the key name "HKEBalanceID" for ID
 * lookups.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class HKEBalances : DataAccessBase<HKEBalanceData>
    {
        public HKEBalances() : base("HKEBalance")
        {
        }

        public HKEBalanceData LoadHKEBalanceByHKEBalanceID(string id)
        {
            return LoadByID("HKEBalanceID", id);
        }

        public HKEBalanceData LoadHKEBalanceByCondition(string condition)
        {
            // The condition text goes to the base untouched.
            return LoadByCondition(condition);
        }

        public bool UpdateHKEBalance(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Overload for callers holding a SqlTransaction and SqlConnection, which go straight to
        /// the base Update.
        /// </summary>
        public bool UpdateHKEBalance(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
