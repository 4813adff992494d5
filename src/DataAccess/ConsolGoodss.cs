/*
 * Delegates ConsolGoods access to DataAccessBase, with ConsolGoodsID as the key and updates with
 * or without a caller's transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class ConsolGoodss : DataAccessBase<ConsolGoodsData>
    {
        public ConsolGoodss() : base("ConsolGoods")
        {
        }

        public ConsolGoodsData LoadConsolGoodsByConsolGoodsID(string id)
        {
            return LoadByID("ConsolGoodsID", id);
        }

        public ConsolGoodsData LoadConsolGoodsByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateConsolGoods(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Passes the transaction and connection straight through; this class never opens, commits
        /// or closes them.
        /// </summary>
        public bool UpdateConsolGoods(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
