/*
 * Offers only a condition-based load of the BusiType table, delegated to the base class.
 */
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class BusiTypes : DataAccessBase<BusiTypeData>
    {
        public BusiTypes() : base("BusiType")
        {
        }

        public BusiTypeData LoadBusiTypeByCondition(string condition)
        {
            return LoadByCondition(condition);
        }
    }
}
