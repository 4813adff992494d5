/*
 * Loads Session rows by SessionID or by a condition and saves a DataSet, with every method
 * forwarding to the base bound to the Session table.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class Sessions : DataAccessBase<SessionData>
    {
        public Sessions() : base("Session")
        {
        }

        public SessionData LoadSessionBySessionID(string id)
        {
            return LoadByID("SessionID", id);
        }

        public SessionData LoadSessionByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSession(DataSet data)
        {
            return Update(data);
        }
    }
}
