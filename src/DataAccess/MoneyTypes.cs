/*
 * Pass-through data access for MoneyType records built on DataAccessBase, with no logic of its
 * own.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class MoneyTypes : DataAccessBase<MoneyTypeData>
    {
        public MoneyTypes() : base("MoneyType")
        {
        }

        public MoneyTypeData LoadMoneyTypeByMoneyTypeID(string id)
        {
            // Key name is "MoneyTypeID".
            return LoadByID("MoneyTypeID", id);
        }

        public MoneyTypeData LoadMoneyTypeByCondition(string condition)
        {
            // Condition string forwarded unchanged.
            return LoadByCondition(condition);
        }

        public bool UpdateMoneyType(DataSet data)
        {
            // DataSet-only update.
            return Update(data);
        }
    }
}
