/*
 * Delegates CFeeType access to DataAccessBase: lookup by CFeeTypeID, a condition query, and a
 * plain update.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class CFeeTypes : DataAccessBase<CFeeTypeData>
    {
        public CFeeTypes() : base("CFeeType")
        {
        }

        public CFeeTypeData LoadCFeeTypeByCFeeTypeID(string id)
        {
            return LoadByID("CFeeTypeID", id);
        }

        public CFeeTypeData LoadCFeeTypeByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// Returns the base Update result; no transactional overload is offered for this table.
        /// </summary>
        public bool UpdateCFeeType(DataSet data)
        {
            return Update(data);
        }
    }
}
