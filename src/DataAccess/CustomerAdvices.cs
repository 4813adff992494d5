/*
 * Wraps DataAccessBase for the CustomerAdvice table, offering lookup by CustomerAdviceID, a
 * condition query and a plain update.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class CustomerAdvices : DataAccessBase<CustomerAdviceData>
    {
        public CustomerAdvices() : base("CustomerAdvice")
        {
        }

        public CustomerAdviceData LoadCustomerAdviceByCustomerAdviceID(string id)
        {
            return LoadByID("CustomerAdviceID", id);
        }

        /// <summary>
        /// The condition string reaches the base class exactly as the caller wrote it.
        /// </summary>
        public CustomerAdviceData LoadCustomerAdviceByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateCustomerAdvice(DataSet data)
        {
            return Update(data);
        }
    }
}
