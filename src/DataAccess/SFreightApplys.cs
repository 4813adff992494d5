/*
 * SFreightApply rows are loaded by SFreightApplyID or by condition. Saving needs a caller-held
 * transaction and connection, because only the transactional Update overload is exposed.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SFreightApplys : DataAccessBase<SFreightApplyData>
    {
        public SFreightApplys() : base("SFreightApply")
        {
        }

        public SFreightApplyData LoadSFreightApplyBySFreightApplyID(string id)
        {
            return LoadByID("SFreightApplyID", id);
        }

        public SFreightApplyData LoadSFreightApplyByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// This is the only save path for this table in this class.
        /// </summary>
        public bool UpdateSFreightApply(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
