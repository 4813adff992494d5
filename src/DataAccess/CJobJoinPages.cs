/*
 * Wraps DataAccessBase for the CJobJoinPage table: lookup by CJobJoinPageID, a free condition
 * query, and updates with or without a transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class CJobJoinPages : DataAccessBase<CJobJoinPageData>
    {
        public CJobJoinPages() : base("CJobJoinPage")
        {
        }

        public CJobJoinPageData LoadCJobJoinPageByCJobJoinPageID(string id)
        {
            return LoadByID("CJobJoinPageID", id);
        }

        public CJobJoinPageData LoadCJobJoinPageByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateCJobJoinPage(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Use this overload to save within an existing transaction; the caller still owns and ends
        /// that transaction and its connection.
        /// </summary>
        public bool UpdateCJobJoinPage(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
