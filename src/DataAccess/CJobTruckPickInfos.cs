/*
 * Delegates access to the CJobTruckPickInfo table to DataAccessBase, with CJobTruckPickInfoID as
 * the key for single lookups and a condition string for other queries.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class CJobTruckPickInfos : DataAccessBase<CJobTruckPickInfoData>
    {
        public CJobTruckPickInfos() : base("CJobTruckPickInfo")
        {
        }

        public CJobTruckPickInfoData LoadCJobTruckPickInfoByCJobTruckPickInfoID(string id)
        {
            return LoadByID("CJobTruckPickInfoID", id);
        }

        public CJobTruckPickInfoData LoadCJobTruckPickInfoByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateCJobTruckPickInfo(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// This overload lets the save take part in the caller's transaction; the transaction and
        /// connection are only forwarded, never committed or closed here.
        /// </summary>
        public bool UpdateCJobTruckPickInfo(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
