/*
 * Keeps named counters in the Seq table. Each counter is identified by an ObjectID plus up to
 * three optional parameters, and unused parameters are stored as NULL. GetCurValue reads a counter
 * without advancing it, creating the counter at zero when it is absent. GetNextValue hands the
 * advancing to the Seqs data-access object, optionally on a caller's transaction and connection.
 * The business classes call GetNextValue(objectID) to mint keys, and GetMultiNextValue advances
 * every counter that a condition matches in one UpdateSeq call.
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
    /// <summary>
    /// Holds no state; each call opens its own Seqs instance, so instances can be created freely.
    /// </summary>
    public class Seq
    {
        public Seq()
        {
        }

        /// <summary>
        /// Matches the counter whose ObjectID equals the argument and whose three parameters are
        /// all NULL. The other overloads match one, two or three parameters in the same way.
        /// </summary>
        public int GetCurValue(String objectID)
        {
            SeqData CurrentSeqData = new SeqData();
            int m_iCurValue = 0;
            using (Seqs seqsDB = new Seqs())
            {
                CurrentSeqData = seqsDB.LoadSeqByCondition("WHERE ObjectID='" + (objectID ?? "").Replace("'", "''")
                    + "'" + " AND ObjectParm1 IS NULL AND ObjectParm2 IS NULL AND ObjectParm3 IS NULL" );
            
                // One row is expected per key, and the row count decides whether to create, read
                // or fail.
                switch (CurrentSeqData.Tables["Seq"].Rows.Count)
                {
                    case 0:
                        // A missing counter is inserted with CurrentValue 0 and saved at once, so
                        // the first call for a new ObjectID returns 0 and later calls find the
                        // row.
                        DataRow dr = CurrentSeqData.Tables["Seq"].NewRow();
                        dr["CurrentValue"] = 0;
                        dr["ObjectID"] = objectID;
                        CurrentSeqData.Tables["Seq"].Rows.Add(dr);
                        seqsDB.UpdateSeq(CurrentSeqData);
                        m_iCurValue = 0;
                        break;
                    case 1:
                        // Convert.ToInt32 accepts the stored numeric value whatever its integer
                        // type; a DBNull value would throw InvalidCastException.
                        m_iCurValue = Convert.ToInt32(CurrentSeqData.Tables["Seq"].Rows[0]["CurrentValue"]);
                        break;
                    default:
                        // Duplicate rows for one key are logged as a failure audit and reported by
                        // exception rather than picking one of them.
                        String errorMsg = "GetCurValue(" + objectID + ") 出错，出现多个Sequence!";
                        EventLogHelper.LogFailureAudit(errorMsg);
                        throw new Exception(errorMsg);
                }
            }
            return m_iCurValue;
        }
        public int GetCurValue(String objectID, String objectParm1)
        {
            SeqData CurrentSeqData = new SeqData();
            int m_iCurValue = 0;
            using (Seqs seqsDB = new Seqs())
            {
                // Quotes in both values are doubled before entering the literals, and ObjectParm2
                // and ObjectParm3 must be NULL to match.
                CurrentSeqData = seqsDB.LoadSeqByCondition(" WHERE ObjectParm1='" + (objectParm1 ?? "").Replace("'", "''")
                    + "'" + " AND ObjectID='" + (objectID ?? "").Replace("'", "''") + "'" + " AND ObjectParm2 IS NULL AND ObjectParm3 IS NULL");

                switch (CurrentSeqData.Tables["Seq"].Rows.Count)
                {
                    case 0:
                        DataRow dr = CurrentSeqData.Tables["Seq"].NewRow();
                        dr["CurrentValue"] = 0;
                        dr["ObjectID"] = objectID;
                        // The new row stores objectParm1 next to the ID, so the lookup above can
                        // find it on the next call.
                        dr["ObjectParm1"] = objectParm1;
                        CurrentSeqData.Tables["Seq"].Rows.Add(dr);
                        seqsDB.UpdateSeq(CurrentSeqData);
                        m_iCurValue = 0;
                        break;
                    case 1:
                        m_iCurValue = Convert.ToInt32(CurrentSeqData.Tables["Seq"].Rows[0]["CurrentValue"]);
                        break;
                    default:
                        String errorMsg = "GetCurValue(" + objectID + "," + objectParm1 + ") 出错，出现多个Sequence!";
                        EventLogHelper.LogFailureAudit(errorMsg);
                        throw new Exception(errorMsg);
                }
            }
            return m_iCurValue;
        }
        public int GetCurValue(String objectID, String objectParm1, String objectParm2)
        {
            SeqData CurrentSeqData = new SeqData();
            int m_iCurValue = 0;
            using (Seqs seqsDB = new Seqs())
            {
                // Matches on two parameters and requires ObjectParm3 to be NULL.
                CurrentSeqData = seqsDB.LoadSeqByCondition(" WHERE ObjectParm1='" + (objectParm1 ?? "").Replace("'", "''")
                    + "'" + " AND ObjectParm2='" + (objectParm2 ?? "").Replace("'", "''") + "'" + " AND ObjectID='" + (objectID ?? "").Replace("'", "''") + "'" + " AND ObjectParm3 IS NULL");

                switch (CurrentSeqData.Tables["Seq"].Rows.Count)
                {
                    case 0:
                        DataRow dr = CurrentSeqData.Tables["Seq"].NewRow();
                        dr["CurrentValue"] = 0;
                        dr["ObjectID"] = objectID;
                        dr["ObjectParm1"] = objectParm1;
                        dr["ObjectParm2"] = objectParm2;
                        CurrentSeqData.Tables["Seq"].Rows.Add(dr);
                        seqsDB.UpdateSeq(CurrentSeqData);
                        m_iCurValue = 0;
                        break;
                    case 1:
                        m_iCurValue = Convert.ToInt32(CurrentSeqData.Tables["Seq"].Rows[0]["CurrentValue"]);
                        break;
                    default:
                        String errorMsg = "GetCurValue(" + objectID + "," + objectParm1 + "," + objectParm2 + ") 出错，出现多个Sequence!";
                        EventLogHelper.LogFailureAudit(errorMsg);
                        throw new Exception(errorMsg);
                }
            }
            return m_iCurValue;
        }
        public int GetCurValue(String objectID, String objectParm1, String objectParm2, String objectParm3)
        {
            SeqData CurrentSeqData = new SeqData();
            int m_iCurValue = 0;
            using (Seqs seqsDB = new Seqs())
            {
                // All three parameters and ObjectID must match; no column is required to be NULL
                // here.
                CurrentSeqData = seqsDB.LoadSeqByCondition(" WHERE ObjectParm1='" + (objectParm1 ?? "").Replace("'", "''")
                    + "'" + " AND ObjectParm2='" + (objectParm2 ?? "").Replace("'", "''") + "'" + " AND ObjectParm3='" + (objectParm3 ?? "").Replace("'", "''") + "'" + " AND ObjectID='" + (objectID ?? "").Replace("'", "''") + "'");

                switch (CurrentSeqData.Tables["Seq"].Rows.Count)
                {
                    case 0:
                        DataRow dr = CurrentSeqData.Tables["Seq"].NewRow();
                        dr["CurrentValue"] = 0;
                        dr["ObjectID"] = objectID;
                        dr["ObjectParm1"] = objectParm1;
                        dr["ObjectParm2"] = objectParm2;
                        dr["ObjectParm3"] = objectParm3;
                        CurrentSeqData.Tables["Seq"].Rows.Add(dr);
                        seqsDB.UpdateSeq(CurrentSeqData);
                        m_iCurValue = 0;
                        break;
                    case 1:
                        m_iCurValue = Convert.ToInt32(CurrentSeqData.Tables["Seq"].Rows[0]["CurrentValue"]);
                        break;
                    default:
                        String errorMsg = "GetCurValue(" + objectID + "," + objectParm1 + "," + objectParm2 + "," + objectParm3 + ") 出错，出现多个Sequence!";
                        EventLogHelper.LogFailureAudit(errorMsg);
                        throw new Exception(errorMsg);
                }
            }
            return m_iCurValue;
        }
        /// <summary>
        /// Passes DBNull.Value for all three parameters, the same NULL pattern that
        /// GetCurValue(objectID) searches for. The value returned is whatever GetSeqNext reports.
        /// </summary>
        public int GetNextValue(String objectID)
        {
            int m_iNextValue = 0;
            using (Seqs seqsDB = new Seqs())
            {
                m_iNextValue = seqsDB.GetSeqNext(objectID, DBNull.Value, DBNull.Value, DBNull.Value);
            }

            return m_iNextValue;
        }
        /// <summary>
        /// Unused trailing parameters are passed as DBNull.Value.
        /// </summary>
        public int GetNextValue(String objectID, String objectParm1)
        {
            int m_iNextValue = 0;
            using (Seqs seqsDB = new Seqs())
            {
                m_iNextValue = seqsDB.GetSeqNext(objectID, objectParm1, DBNull.Value, DBNull.Value);
            }
                      
            return m_iNextValue;
        }
        public int GetNextValue(String objectID, String objectParm1, String objectParm2)
        {
            int m_iNextValue = 0;
            using (Seqs seqsDB = new Seqs())
            {
                m_iNextValue = seqsDB.GetSeqNext(objectID, objectParm1, objectParm2, DBNull.Value);
            }            
            return m_iNextValue;
        }
        public int GetNextValue(String objectID, String objectParm1, String objectParm2, String objectParm3)
        {
            int m_iNextValue = 0;
            using (Seqs seqsDB = new Seqs())
            {
                m_iNextValue = seqsDB.GetSeqNext(objectID, objectParm1, objectParm2, objectParm3);
            } 
            return m_iNextValue;
        }
        /// <summary>
        /// Same as the single-key overload, but also forwards tx and conn to GetSeqNext so the call
        /// uses the caller's connection.
        /// </summary>
        public int GetNextValue(String objectID, SqlTransaction tx, SqlConnection conn)
        {
            int m_iNextValue = 0;
            using (Seqs seqsDB = new Seqs())
            {
                m_iNextValue = seqsDB.GetSeqNext(objectID, DBNull.Value, DBNull.Value, DBNull.Value, tx, conn);
            }
            return m_iNextValue;
        }
        public int GetNextValue(String objectID, String objectParm1, SqlTransaction tx, SqlConnection conn)
        {
            int m_iNextValue = 0;
            using (Seqs seqsDB = new Seqs())
            {
                m_iNextValue = seqsDB.GetSeqNext(objectID, objectParm1, DBNull.Value, DBNull.Value, tx, conn);
            }

            return m_iNextValue;
        }
        public int GetNextValue(String objectID, String objectParm1, String objectParm2, SqlTransaction tx, SqlConnection conn)
        {
            int m_iNextValue = 0;
            using (Seqs seqsDB = new Seqs())
            {
                m_iNextValue = seqsDB.GetSeqNext(objectID, objectParm1, objectParm2, DBNull.Value, tx ,conn);
            }
            return m_iNextValue;
        }
        public int GetNextValue(String objectID, String objectParm1, String objectParm2, String objectParm3, SqlTransaction tx, SqlConnection conn)
        {
            int m_iNextValue = 0;
            using (Seqs seqsDB = new Seqs())
            {
                m_iNextValue = seqsDB.GetSeqNext(objectID, objectParm1, objectParm2, objectParm3, tx, conn);
            } 
            return m_iNextValue;
        }
    
        /// <summary>
        /// condition is a WHERE clause passed straight to LoadSeqByCondition and may select any
        /// number of counters.
        /// </summary>
        public SeqData GetMultiNextValue(String condition, SqlTransaction tx, SqlConnection conn)
        {

            SeqData seqData = new SeqData();
            int m_iNextValue = 0;
            using (Seqs seqsDB = new Seqs())
            {
                // The rows are loaded without tx; only the write below uses the caller's
                // transaction and connection.
                seqData = seqsDB.LoadSeqByCondition(condition);
                foreach (DataRow dr in seqData.Tables["Seq"].Rows)
                {
                    // Each matched counter goes up by one in memory, so 41 becomes 42. If nothing
                    // matches, there is nothing to change.
                    m_iNextValue = Convert.ToInt32(dr["CurrentValue"]);
                    m_iNextValue ++;
                    dr["CurrentValue"] = m_iNextValue;

                }
                // All increments go out in one UpdateSeq call, and the returned data set carries
                // the new values for the caller to read.
                seqsDB.UpdateSeq(seqData, tx, conn);
            }
            return seqData;
        }
	}
}
