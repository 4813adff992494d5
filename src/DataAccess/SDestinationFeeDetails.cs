/*
 * Forwards SDestinationFeeDetail lookups and saves to the base bound to the SDestinationFeeDetail
 * table, keyed on SDestinationFeeDetailID for ID lookups.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SDestinationFeeDetails : DataAccessBase<SDestinationFeeDetailData>
    {
        public SDestinationFeeDetails() : base("SDestinationFeeDetail")
        {
        }

        public SDestinationFeeDetailData LoadSDestinationFeeDetailBySDestinationFeeDetailID(string id)
        {
            return LoadByID("SDestinationFeeDetailID", id);
        }

        public SDestinationFeeDetailData LoadSDestinationFeeDetailByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSDestinationFeeDetail(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Same save, but the caller's transaction and connection are handed to the base so this
        /// write can share them with other writes.
        /// </summary>
        public bool UpdateSDestinationFeeDetail(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
