/*
 * Delegates ConsolTruckPickInfo access to DataAccessBase, with ConsolTruckPickInfoID as the key
 * for single lookups and a condition string for other queries.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class ConsolTruckPickInfos : DataAccessBase<ConsolTruckPickInfoData>
    {
        public ConsolTruckPickInfos() : base("ConsolTruckPickInfo")
        {
        }

        public ConsolTruckPickInfoData LoadConsolTruckPickInfoByConsolTruckPickInfoID(string id)
        {
            return LoadByID("ConsolTruckPickInfoID", id);
        }

        public ConsolTruckPickInfoData LoadConsolTruckPickInfoByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateConsolTruckPickInfo(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// This overload lets the save join the caller's transaction; the transaction and
        /// connection are only forwarded, never committed or closed here.
        /// </summary>
        public bool UpdateConsolTruckPickInfo(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
