/*
 * SRateSeaDetail rows are looked up by SRateSeaDetailID or condition and saved either alone or
 * within the caller's transaction, all by forwarding to the base.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SRateSeaDetails : DataAccessBase<SRateSeaDetailData>
    {
        public SRateSeaDetails() : base("SRateSeaDetail")
        {
        }

        public SRateSeaDetailData LoadSRateSeaDetailBySRateSeaDetailID(string id)
        {
            return LoadByID("SRateSeaDetailID", id);
        }

        public SRateSeaDetailData LoadSRateSeaDetailByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSRateSeaDetail(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// tx and conn come from the caller and are handed to the base unchanged.
        /// </summary>
        public bool UpdateSRateSeaDetail(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
