/*
 * Each method is a one-line forward to the generic base, which is bound to the RemindItem table,
 * with ID lookups made on its RemindItemID column.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class RemindItems : DataAccessBase<RemindItemData>
    {
        public RemindItems() : base("RemindItem")
        {
        }

        public RemindItemData LoadRemindItemByRemindItemID(string id)
        {
            return LoadByID("RemindItemID", id);
        }

        public RemindItemData LoadRemindItemByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateRemindItem(DataSet data)
        {
            return Update(data);
        }
    }
}
