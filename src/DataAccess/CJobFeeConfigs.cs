/*
 * Thin DataAccessBase wrapper for the CJobFeeConfig table, with lookup by CJobFeeConfigID, a
 * condition query and a plain update.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class CJobFeeConfigs : DataAccessBase<CJobFeeConfigData>
    {
        public CJobFeeConfigs() : base("CJobFeeConfig")
        {
        }

        public CJobFeeConfigData LoadCJobFeeConfigByCJobFeeConfigID(string id)
        {
            return LoadByID("CJobFeeConfigID", id);
        }

        /// <summary>
        /// The condition text reaches the base class exactly as given.
        /// </summary>
        public CJobFeeConfigData LoadCJobFeeConfigByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateCJobFeeConfig(DataSet data)
        {
            return Update(data);
        }
    }
}
