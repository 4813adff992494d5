/*
 * Gives Coagent lookup by CoagentID or by condition through DataAccessBase; saving happens only
 * within a caller's transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class Coagents : DataAccessBase<CoagentData>
    {
        public Coagents() : base("Coagent")
        {
        }

        public CoagentData LoadCoagentByCoagentID(string id)
        {
            return LoadByID("CoagentID", id);
        }

        public CoagentData LoadCoagentByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// The only save path, so the caller must supply the transaction and connection and remains
        /// responsible for them.
        /// </summary>
        public bool UpdateCoagent(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
