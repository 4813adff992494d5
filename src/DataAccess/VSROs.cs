/*
 * Binds DataAccessBase to the name "VSRO" and offers only a load by condition.
 */
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class VSROs : DataAccessBase<VSROData>
    {
        public VSROs() : base("VSRO")
        {
        }

        public VSROData LoadVSROByCondition(string condition)
        {
            return LoadByCondition(condition);
        }
    }
}
