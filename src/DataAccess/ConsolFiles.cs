/*
 * Thin DataAccessBase wrapper for ConsolFile: lookup by ConsolFileID, a condition query, and a
 * plain update.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class ConsolFiles : DataAccessBase<ConsolFileData>
    {
        public ConsolFiles() : base("ConsolFile")
        {
        }

        public ConsolFileData LoadConsolFileByConsolFileID(string id)
        {
            return LoadByID("ConsolFileID", id);
        }

        public ConsolFileData LoadConsolFileByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// Returns the base Update result; this table has no transactional save here.
        /// </summary>
        public bool UpdateConsolFile(DataSet data)
        {
            return Update(data);
        }
    }
}
