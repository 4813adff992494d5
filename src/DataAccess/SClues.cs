/*
 * Typed access to the SClue table: lookup by SClueID, lookup by condition string, and a plain
 * DataSet save, each a direct call into the base.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SClues : DataAccessBase<SClueData>
    {
        public SClues() : base("SClue")
        {
        }

        public SClueData LoadSClueBySClueID(string id)
        {
            return LoadByID("SClueID", id);
        }

        public SClueData LoadSClueByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSClue(DataSet data)
        {
            return Update(data);
        }
    }
}
