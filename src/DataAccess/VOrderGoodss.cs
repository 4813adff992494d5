/*
 * Binds DataAccessBase to the name "VOrderGoods", without the class name's trailing s, and offers
 * only a load by condition.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class VOrderGoodss : DataAccessBase<VOrderGoodsData>
    {
        public VOrderGoodss() : base("VOrderGoods")
        {
        }

        public VOrderGoodsData LoadVOrderGoodsByCondition(string condition)
        {
            return LoadByCondition(condition);
        }
    }
}
