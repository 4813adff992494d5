/*
 * KBItem data access: the three methods are single calls into DataAccessBase, to which the
 * constructor passes "KBItem".
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class KBItems : DataAccessBase<KBItemData>
    {
        public KBItems() : base("KBItem")
        {
        }

        public KBItemData LoadKBItemByKBItemID(string id)
        {
            // Uses the key name "KBItemID".
            return LoadByID("KBItemID", id);
        }

        public KBItemData LoadKBItemByCondition(string condition)
        {
            // Condition passed unchanged.
            return LoadByCondition(condition);
        }

        public bool UpdateKBItem(DataSet data)
        {
            return Update(data);
        }
    }
}
