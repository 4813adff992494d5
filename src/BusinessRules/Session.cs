/*
 * Creates, reads and saves login session rows through the Sessions data-access object, and reports
 * which sessions count as online. Session IDs come from the Seq counter "SessionID" with an "S"
 * prefix. A session counts as online when its LastAccessTime falls within a recent window of the
 * database server's clock and no logout time is set.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.DataAccess;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.SystemFrameworks;

namespace DormeVan.BusinessRules
{
    public class Session
    {
        /// <summary>
        /// Zero-pads to six digits after the prefix, so 42 gives "S000042"; past 999999 the number
        /// grows longer.
        /// </summary>
        public String NextSessionID()
        {
	        Seq seq = new Seq();		    
            int sessionid = seq.GetNextValue("SessionID");
            return "S" + sessionid.ToString("000000");
        
            
        }

        public SessionData GetSessionBySessionID(String id)
        {
            SessionData SessionData = null;

            using (Sessions sessionDB = new Sessions())
            {
                SessionData = sessionDB.LoadSessionBySessionID(id);
            }

            // An empty typed data set replaces a null load, so callers always get an object back.
            if (SessionData == null)
                SessionData = new SessionData();

            return SessionData;
        }


        public SessionData GetSessionByCondition(String condition)
        {
            SessionData SessionData = null;

            using (Sessions sessionDB = new Sessions())
            {
                SessionData = sessionDB.LoadSessionByCondition(condition);
            }

            if (SessionData == null)
                SessionData = new SessionData();

            return SessionData;
        }

        /// <summary>
        /// Unlike the other Update methods, this one assigns no keys. Added rows must already carry
        /// a SessionID, such as one from NextSessionID.
        /// </summary>
        public Boolean Update(DataSet sessionData)
        {
            ApplicationAssert.CheckCondition(sessionData != null, "sessionData can't be null", ApplicationAssert.LineNumber);

            Boolean ret;
            using (Sessions sessionDB = new Sessions())
            {
                ret = sessionDB.UpdateSession(sessionData);
            }

            return ret;

        }

        public SessionData GetSessionOnline()
        {
            SessionData SessionData = null;

            using (Sessions sessionDB = new Sessions())
            {
                // Uses a 20-minute window against getdate(), so the database server's clock
                // decides who counts as online.
                SessionData = sessionDB.LoadSessionByCondition(" WHERE DATEADD(minute,20,LastAccessTime) >= getdate() AND logoutTime IS NULL");
            }

            if (SessionData == null)
                SessionData = new SessionData();

            return SessionData;
        }

        public int GetSessionCountOnline()
        {
            SessionData SessionData = null;

            using (Sessions sessionDB = new Sessions())
            {
                // This count uses a 10-minute window, narrower than the one in GetSessionOnline,
                // so it can be smaller than that method's row count.
                SessionData = sessionDB.LoadSessionByCondition(" WHERE DATEADD(minute,10,LastAccessTime) >= getdate() AND logoutTime IS NULL");
            }

            if (SessionData == null)
                SessionData = new SessionData();
           
            // The matching rows are loaded in full and counted in memory.
            int iCount = SessionData.Tables["Session"].Rows.Count;

            return iCount;
        }

    }
}
