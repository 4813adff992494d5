/*
 * Loads and saves the FinanceSystemType table through DataAccessBase<T>: by its
 * FinanceSystemTypeID column, by a raw SQL tail such as a WHERE clause, or by saving that one
 * table from a DataSet in its own transaction.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class FinanceSystemTypes : DataAccessBase<FinanceSystemTypeData>
    {
        public FinanceSystemTypes() : base("FinanceSystemType")
        {
        }

        public FinanceSystemTypeData LoadFinanceSystemTypeByFinanceSystemTypeID(string id)
        {
            return LoadByID("FinanceSystemTypeID", id);
        }

        public FinanceSystemTypeData LoadFinanceSystemTypeByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateFinanceSystemType(DataSet data)
        {
            return Update(data);
        }
    }
}
