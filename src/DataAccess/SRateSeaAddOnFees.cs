/*
 * Gives typed reads and writes for the SRateSeaAddOnFee table by delegating to the generic base;
 * the ID lookup names the SRateSeaAddOnFeeID column explicitly.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SRateSeaAddOnFees : DataAccessBase<SRateSeaAddOnFeeData>
    {
        public SRateSeaAddOnFees() : base("SRateSeaAddOnFee")
        {
        }

        public SRateSeaAddOnFeeData LoadSRateSeaAddOnFeeBySRateSeaAddOnFeeID(string id)
        {
            return LoadByID("SRateSeaAddOnFeeID", id);
        }

        public SRateSeaAddOnFeeData LoadSRateSeaAddOnFeeByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSRateSeaAddOnFee(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Transactional save: the DataSet is passed to the base with the caller's transaction and
        /// connection, so it can share them with other writes in the same unit of work.
        /// </summary>
        public bool UpdateSRateSeaAddOnFee(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
