/*
 * Reads SFreightApplyDetail rows by SFreightApplyDetailID or condition and saves DataSet changes,
 * either alone or within the caller's transaction, by forwarding to the generic base.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SFreightApplyDetails : DataAccessBase<SFreightApplyDetailData>
    {
        public SFreightApplyDetails() : base("SFreightApplyDetail")
        {
        }

        public SFreightApplyDetailData LoadSFreightApplyDetailBySFreightApplyDetailID(string id)
        {
            return LoadByID("SFreightApplyDetailID", id);
        }

        public SFreightApplyDetailData LoadSFreightApplyDetailByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSFreightApplyDetail(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// The transaction and connection come from the caller; this overload only forwards them
        /// with the DataSet.
        /// </summary>
        public bool UpdateSFreightApplyDetail(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
