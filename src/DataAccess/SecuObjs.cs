/*
 * Read-only access to the SecuObj table: the class exposes only a condition lookup through the
 * base.
 */
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SecuObjs : DataAccessBase<SecuObjData>
    {
        public SecuObjs() : base("SecuObj")
        {
        }

        public SecuObjData LoadSecuObjByCondition(string condition)
        {
            return LoadByCondition(condition);
        }
    }
}
