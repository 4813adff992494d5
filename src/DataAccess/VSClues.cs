/*
 * Binds DataAccessBase to the name "VSClue" and exposes only a load by condition.
 */
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class VSClues : DataAccessBase<VSClueData>
    {
        public VSClues() : base("VSClue")
        {
        }

        public VSClueData LoadVSClueByCondition(string condition)
        {
            return LoadByCondition(condition);
        }
    }
}
