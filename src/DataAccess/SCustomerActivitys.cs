/*
 * Wraps the base for the SCustomerActivity table; the ID lookup supplies the column name
 * SCustomerActivityID, while the condition lookup and the save forward their argument untouched.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SCustomerActivitys : DataAccessBase<SCustomerActivityData>
    {
        public SCustomerActivitys() : base("SCustomerActivity")
        {
        }

        public SCustomerActivityData LoadSCustomerActivityBySCustomerActivityID(string id)
        {
            return LoadByID("SCustomerActivityID", id);
        }

        public SCustomerActivityData LoadSCustomerActivityByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSCustomerActivity(DataSet data)
        {
            return Update(data);
        }
    }
}
