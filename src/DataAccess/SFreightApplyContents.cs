/*
 * Typed wrapper for the SFreightApplyContent table. It offers an ID lookup, a condition lookup and
 * two save overloads, one standalone and one that shares the caller's transaction and connection.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SFreightApplyContents : DataAccessBase<SFreightApplyContentData>
    {
        public SFreightApplyContents() : base("SFreightApplyContent")
        {
        }

        public SFreightApplyContentData LoadSFreightApplyContentBySFreightApplyContentID(string id)
        {
            return LoadByID("SFreightApplyContentID", id);
        }

        /// <summary>
        /// No checks are made here; an empty or null condition reaches the base as given.
        /// </summary>
        public SFreightApplyContentData LoadSFreightApplyContentByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSFreightApplyContent(DataSet data)
        {
            return Update(data);
        }

        public bool UpdateSFreightApplyContent(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
