/*
 * Data access for FTJobBalance records, delegating every call to DataAccessBase; besides the
 * DataSet-only form it declares an Update that takes the caller's SqlTransaction and
 * SqlConnection.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class FTJobBalances : DataAccessBase<FTJobBalanceData>
    {
        public FTJobBalances() : base("FTJobBalance")
        {
        }

        public FTJobBalanceData LoadFTJobBalanceByFTJobBalanceID(string id)
        {
            return LoadByID("FTJobBalanceID", id);
        }

        public FTJobBalanceData LoadFTJobBalanceByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateFTJobBalance(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Both the transaction and the connection come from the caller and are passed to the base
        /// Update unchanged.
        /// </summary>
        public bool UpdateFTJobBalance(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
