/*
 * Fetches customer data by condition through a disposable data-access loader and delegates
 * opportunity queries to the VSOpportunity business class.
 */
namespace DormeVan.BusinessRules
{
    using DormeVan.Common.Data;
    using DormeVan.DataAccess;
    using System.Data;

    public class VSCustomer
    {
        public VSCustomerData GetVSCustomerByCondition(string condition)
        {
            VSCustomerData data;
            using (VSCustomers customers = new VSCustomers())
            {
                data = customers.LoadVSCustomerByCondition(condition);
            }
            // Null from the loader becomes an empty VSCustomerData, so the result is never null.
            if (data == null)
            {
                data = new VSCustomerData();
            }
            return data;
        }

        public DataSet QueryVSOpportunity(string queryFactor, string secuString)
        {
            // The condition handed to VSOpportunity is always this empty string.
            string condition = string.Empty;
            DataSet set = new VSOpportunity().GetVSOpportunityByCondition(condition);
            return set;
        }
    }
}
