/*
 * Thin DataAccessBase wrapper for CJobTypeFeeType: lookup by CJobTypeFeeTypeID, a condition query
 * and a plain update.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class CJobTypeFeeTypes : DataAccessBase<CJobTypeFeeTypeData>
    {
        public CJobTypeFeeTypes() : base("CJobTypeFeeType")
        {
        }

        public CJobTypeFeeTypeData LoadCJobTypeFeeTypeByCJobTypeFeeTypeID(string id)
        {
            return LoadByID("CJobTypeFeeTypeID", id);
        }

        public CJobTypeFeeTypeData LoadCJobTypeFeeTypeByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// Returns the base Update result; this class has no overload taking a transaction.
        /// </summary>
        public bool UpdateCJobTypeFeeType(DataSet data)
        {
            return Update(data);
        }
    }
}
