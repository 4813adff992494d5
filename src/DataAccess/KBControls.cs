/*
 * Thin KBControl wrapper over DataAccessBase: each method makes one base call with the key name or
 * its arguments unchanged.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class KBControls : DataAccessBase<KBControlData>
    {
        public KBControls() : base("KBControl")
        {
        }

        public KBControlData LoadKBControlByKBControlID(string id)
        {
            // Key name "KBControlID".
            return LoadByID("KBControlID", id);
        }

        public KBControlData LoadKBControlByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateKBControl(DataSet data)
        {
            // DataSet-only update; no transaction overload is declared.
            return Update(data);
        }
    }
}
