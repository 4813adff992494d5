/*
 * Wraps DataAccessBase for LineDef records; the loads and the update forward their arguments
 * without change.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class LineDefs : DataAccessBase<LineDefData>
    {
        public LineDefs() : base("LineDef")
        {
        }

        public LineDefData LoadLineDefByLineDefID(string id)
        {
            // ID lookups match the key name "LineDefID".
            return LoadByID("LineDefID", id);
        }

        public LineDefData LoadLineDefByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateLineDef(DataSet data)
        {
            // No transactional overload is declared here.
            return Update(data);
        }
    }
}
