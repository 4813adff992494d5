/*
 * Delegates DataHistoryConfig access to DataAccessBase: lookup by DataHistoryConfigID, a condition
 * query, and a plain update.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class DataHistoryConfigs : DataAccessBase<DataHistoryConfigData>
    {
        public DataHistoryConfigs() : base("DataHistoryConfig")
        {
        }

        public DataHistoryConfigData LoadDataHistoryConfigByDataHistoryConfigID(string id)
        {
            return LoadByID("DataHistoryConfigID", id);
        }

        public DataHistoryConfigData LoadDataHistoryConfigByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// Saves through the base Update and returns its flag; there is no transactional overload
        /// here.
        /// </summary>
        public bool UpdateDataHistoryConfig(DataSet data)
        {
            return Update(data);
        }
    }
}
