/*
 * Binds DataAccessBase to the name "VSCustomer" and offers only a load by condition, with no
 * update.
 */
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class VSCustomers : DataAccessBase<VSCustomerData>
    {
        public VSCustomers() : base("VSCustomer")
        {
        }

        public VSCustomerData LoadVSCustomerByCondition(string condition)
        {
            return LoadByCondition(condition);
        }
    }
}
