/*
 * Pass-through data access for HKEGoods records built on DataAccessBase, with the name "HKEGoods"
 * fixed in the constructor.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class HKEGoodss : DataAccessBase<HKEGoodsData>
    {
        public HKEGoodss() : base("HKEGoods")
        {
        }

        public HKEGoodsData LoadHKEGoodsByHKEGoodsID(string id)
        {
            // Asks the base to match "HKEGoodsID".
            return LoadByID("HKEGoodsID", id);
        }

        public HKEGoodsData LoadHKEGoodsByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateHKEGoods(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Transactional overload: the caller's SqlTransaction and SqlConnection are forwarded as
        /// given.
        /// </summary>
        public bool UpdateHKEGoods(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
