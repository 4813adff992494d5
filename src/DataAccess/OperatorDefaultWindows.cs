/*
 * OperatorDefaultWindow records are loaded and updated through DataAccessBase; each method
 * forwards its arguments in one call, and updates come in a standalone form and one using the
 * caller's transaction and connection.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class OperatorDefaultWindows : DataAccessBase<OperatorDefaultWindowData>
    {
        public OperatorDefaultWindows() : base("OperatorDefaultWindow")
        {
        }

        public OperatorDefaultWindowData LoadOperatorDefaultWindowByOperatorDefaultWindowID(string id)
        {
            // Key name "OperatorDefaultWindowID".
            return LoadByID("OperatorDefaultWindowID", id);
        }

        public OperatorDefaultWindowData LoadOperatorDefaultWindowByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateOperatorDefaultWindow(DataSet data)
        {
            return Update(data);
        }

        public bool UpdateOperatorDefaultWindow(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            // Both arguments pass through unchanged.
            return Update(data, tx, conn);
        }
    }
}
