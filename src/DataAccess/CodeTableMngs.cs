/*
 * Delegates CodeTableMng reads and writes to DataAccessBase, keyed on CodeTableMngID, with a
 * condition query and a plain update.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class CodeTableMngs : DataAccessBase<CodeTableMngData>
    {
        public CodeTableMngs() : base("CodeTableMng")
        {
        }

        public CodeTableMngData LoadCodeTableMngByCodeTableMngID(string id)
        {
            return LoadByID("CodeTableMngID", id);
        }

        /// <summary>
        /// The condition text is passed to the base class as given.
        /// </summary>
        public CodeTableMngData LoadCodeTableMngByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateCodeTableMng(DataSet data)
        {
            return Update(data);
        }
    }
}
