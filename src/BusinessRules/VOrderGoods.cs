/*
 * Fetches order goods data matching a caller-supplied condition through a disposable data-access
 * loader.
 */
namespace DormeVan.BusinessRules
{
    using DormeVan.Common.Data;
    using DormeVan.DataAccess;

    public class VOrderGoods
    {
        public VOrderGoodsData GetVOrderGoodsByCondition(string condition)
        {
            VOrderGoodsData data;
            using (VOrderGoodss orders = new VOrderGoodss())
            {
                data = orders.LoadVOrderGoodsByCondition(condition);
            }
            // A null result is swapped for an empty VOrderGoodsData, so this method never returns
            // null.
            if (data == null)
            {
                data = new VOrderGoodsData();
            }
            return data;
        }
    }
}
