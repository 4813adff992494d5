/*
 * JobGoods loads and updates go straight to DataAccessBase; the class contributes only the name
 * "JobGoods" and the key name "JobGoodsID".
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class JobGoodss : DataAccessBase<JobGoodsData>
    {
        public JobGoodss() : base("JobGoods")
        {
        }

        public JobGoodsData LoadJobGoodsByJobGoodsID(string id)
        {
            return LoadByID("JobGoodsID", id);
        }

        public JobGoodsData LoadJobGoodsByCondition(string condition)
        {
            // Condition forwarded as received.
            return LoadByCondition(condition);
        }

        public bool UpdateJobGoods(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Transactional form: the caller's transaction and connection are passed to the base
        /// Update.
        /// </summary>
        public bool UpdateJobGoods(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
