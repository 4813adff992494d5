/*
 * Creates a DataSet with one Session table holding a string SessionID and two DateTime columns,
 * LastAccessTime and LogoutTime; times left unset read as DBNull.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SessionData : DataSet
    {
        public SessionData()
        {
            DataTable table = Tables.Add("Session");
            table.Columns.Add("SessionID", typeof(string));
            table.Columns.Add("LastAccessTime", typeof(DateTime));
            table.Columns.Add("LogoutTime", typeof(DateTime));
        }
    }
}
