/*
 * Typed wrapper over the base for the RemindItemTypeValue table: one lookup by
 * RemindItemTypeValueID, one by a free condition string, and a save of a DataSet with no caller
 * transaction.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class RemindItemTypeValues : DataAccessBase<RemindItemTypeValueData>
    {
        public RemindItemTypeValues() : base("RemindItemTypeValue")
        {
        }

        public RemindItemTypeValueData LoadRemindItemTypeValueByRemindItemTypeValueID(string id)
        {
            return LoadByID("RemindItemTypeValueID", id);
        }

        public RemindItemTypeValueData LoadRemindItemTypeValueByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateRemindItemTypeValue(DataSet data)
        {
            return Update(data);
        }
    }
}
