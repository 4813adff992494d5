/*
 * Binds DataAccessBase to the name "VJobBalance" and exposes just a load by condition, with no
 * update.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class VJobBalances : DataAccessBase<VJobBalanceData>
    {
        public VJobBalances() : base("VJobBalance")
        {
        }

        public VJobBalanceData LoadVJobBalanceByCondition(string condition)
        {
            return LoadByCondition(condition);
        }
    }
}
