/*
 * Thin DataAccessBase wrapper for DataHistory, with lookup by DataHistoryID, a condition query and
 * a plain update.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class DataHistorys : DataAccessBase<DataHistoryData>
    {
        public DataHistorys() : base("DataHistory")
        {
        }

        public DataHistoryData LoadDataHistoryByDataHistoryID(string id)
        {
            return LoadByID("DataHistoryID", id);
        }

        /// <summary>
        /// The condition text is forwarded to the base class as given.
        /// </summary>
        public DataHistoryData LoadDataHistoryByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateDataHistory(DataSet data)
        {
            return Update(data);
        }
    }
}
