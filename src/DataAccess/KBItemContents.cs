/*
 * Forwards KBItemContent load and update calls to DataAccessBase, adding only the name and the key
 * name.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class KBItemContents : DataAccessBase<KBItemContentData>
    {
        public KBItemContents() : base("KBItemContent")
        {
        }

        public KBItemContentData LoadKBItemContentByKBItemContentID(string id)
        {
            // Lookup key name is "KBItemContentID".
            return LoadByID("KBItemContentID", id);
        }

        public KBItemContentData LoadKBItemContentByCondition(string condition)
        {
            // Condition forwarded exactly as given.
            return LoadByCondition(condition);
        }

        public bool UpdateKBItemContent(DataSet data)
        {
            // Hands over the DataSet.
            return Update(data);
        }
    }
}
