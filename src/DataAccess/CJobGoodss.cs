/*
 * Delegates CJobGoods reads and writes to DataAccessBase, keyed on CJobGoodsID, and saves either
 * alone or within a caller's transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class CJobGoodss : DataAccessBase<CJobGoodsData>
    {
        public CJobGoodss() : base("CJobGoods")
        {
        }

        public CJobGoodsData LoadCJobGoodsByCJobGoodsID(string id)
        {
            return LoadByID("CJobGoodsID", id);
        }

        public CJobGoodsData LoadCJobGoodsByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateCJobGoods(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Forwards the caller's transaction and connection; this class neither opens nor closes
        /// them.
        /// </summary>
        public bool UpdateCJobGoods(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
