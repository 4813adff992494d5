/*
 * Fetches job balance data matching a caller-supplied condition through a disposable data-access
 * loader.
 */
namespace DormeVan.BusinessRules
{
    using DormeVan.Common.Data;
    using DormeVan.DataAccess;

    public class VJobBalance
    {
        public VJobBalanceData GetVJobBalanceByCondition(string condition)
        {
            VJobBalanceData data;
            using (VJobBalances balances = new VJobBalances())
            {
                data = balances.LoadVJobBalanceByCondition(condition);
            }
            // Replaces a null load result with an empty object, so callers need no null check.
            if (data == null)
            {
                data = new VJobBalanceData();
            }
            return data;
        }
    }
}
