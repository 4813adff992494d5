/*
 * Thin wrapper giving CoagentInterface lookup by CoagentInterfaceID, a condition query and an
 * update, all forwarded to DataAccessBase.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class CoagentInterfaces : DataAccessBase<CoagentInterfaceData>
    {
        public CoagentInterfaces() : base("CoagentInterface")
        {
        }

        public CoagentInterfaceData LoadCoagentInterfaceByCoagentInterfaceID(string id)
        {
            return LoadByID("CoagentInterfaceID", id);
        }

        /// <summary>
        /// The condition string reaches the base class exactly as the caller wrote it.
        /// </summary>
        public CoagentInterfaceData LoadCoagentInterfaceByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateCoagentInterface(DataSet data)
        {
            return Update(data);
        }
    }
}
