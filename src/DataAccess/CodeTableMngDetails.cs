/*
 * Thin DataAccessBase wrapper for CodeTableMngDetail, with lookup by CodeTableMngDetailID, a
 * condition query and a plain update.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class CodeTableMngDetails : DataAccessBase<CodeTableMngDetailData>
    {
        public CodeTableMngDetails() : base("CodeTableMngDetail")
        {
        }

        public CodeTableMngDetailData LoadCodeTableMngDetailByCodeTableMngDetailID(string id)
        {
            return LoadByID("CodeTableMngDetailID", id);
        }

        public CodeTableMngDetailData LoadCodeTableMngDetailByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// Returns the base Update result; no overload here takes a transaction.
        /// </summary>
        public bool UpdateCodeTableMngDetail(DataSet data)
        {
            return Update(data);
        }
    }
}
