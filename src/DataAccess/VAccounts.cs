/*
 * Binds DataAccessBase to the name "VAccount" and offers only a load by condition, with no update.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class VAccounts : DataAccessBase<VAccountData>
    {
        public VAccounts() : base("VAccount")
        {
        }

        public VAccountData LoadVAccountByCondition(string condition)
        {
            return LoadByCondition(condition);
        }
    }
}
