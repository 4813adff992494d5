/*
 * Business layer for SRO records. It issues new IDs from a named sequence, loads SRO data by ID or
 * by a SQL WHERE fragment through the SROs data access class, and builds a combined SRO-and-log
 * data set. It also saves changes. Saving first stamps every Added row with a fresh ID, then
 * passes the set to SROs. The two-set overload also stamps SROLog rows and writes both sets inside
 * one SQL transaction on its own connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks;

namespace DormeVan.BusinessRules
{
    public class SRO
    {
        public SRO() { }

        /// <summary>
        /// Draws the next value of the SROID sequence. In this custom format R and T are literal
        /// characters and the zeros pad to four digits, so 7 becomes RT0007 and 12345 becomes
        /// RT12345.
        /// </summary>
        public string NextSROID()
        {
            int nextValue = new Seq().GetNextValue("SROID");
            return nextValue.ToString("RT0000");
        }

        #region Get SRO Method
        public SROData GetSROBySROID(string id)
        {
            try
            {
                using (SROs db = new SROs())
                {
                    SROData data = db.LoadSROBySROID(id);
                    // A null result from the loader is replaced by an empty SROData, so callers
                    // can read its tables without a null check.
                    if (data == null)
                        data = new SROData();
                    return data;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region GetSRO Method
        /// <summary>
        /// The condition is handed to the loader unchanged, so the caller supplies the whole
        /// fragment including the WHERE keyword, as QuerySRO does.
        /// </summary>
        public SROData GetSROByCondition(string condition)
        {
            try
            {
                using (SROs db = new SROs())
                {
                    SROData data = db.LoadSROByCondition(condition);
                    if (data == null)
                        data = new SROData();
                    return data;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region Get Info
        public DataSet GetSROInfoBySROID(string id)
        {
            DataSet ds = new DataSet();
            DataSet sroData = this.GetSROBySROID(id);
            // The table is copied because a DataTable can belong to only one DataSet, and adding
            // the loaded table itself would throw.
            ds.Tables.Add(sroData.Tables["SRO"].Copy());
            // Quotes in the ID are doubled so the literal stays closed. A null ID becomes an empty
            // string and matches only logs whose SROID is empty.
            sroData = (new SROLog()).GetSROLogByCondition(" WHERE SROID='" + (id ?? "").Replace("'", "''") + "'");
            ds.Tables.Add(sroData.Tables["SROLog"].Copy());
            return ds;
        }
        #endregion

        #region Query SRO
        public SROData QuerySRO(string queryFactor, string secuString)
        {
            // Example: queryFactor ab with secuString Active=1 gives WHERE (SROID LIKE '%ab%' OR
            // Memo LIKE '%ab%') AND Active=1. The parentheses keep the OR from swallowing the
            // extra filter. A null or empty factor yields '%%', which matches every non-null
            // value.
            string likeFactor = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition = "SROID" + likeFactor;
            condition += " OR Memo" + likeFactor;

            condition = "WHERE (" + condition + ")";
            if (secuString != null && secuString != "")
            {
                condition += " AND " + secuString;
            }
            SROData data = (new SRO()).GetSROByCondition(condition);
            return data;
        }
        #endregion

        #region UpdateSRO Method
        public bool Update(DataSet sroData)
        {
            ApplicationAssert.CheckCondition(sroData != null, "sroData can't be null", ApplicationAssert.LineNumber);
            // Only new rows get an ID, and modified and deleted rows keep theirs. The sequence is
            // drawn once per Added row.
            foreach (DataRow row in sroData.Tables["SRO"].Rows)
            {
                if (row.RowState == DataRowState.Added)
                {
                    row["SROID"] = NextSROID();
                }
            }
            try
            {
                using (SROs db = new SROs())
                {
                    return db.UpdateSRO(sroData);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Saves an SRO and its log rows together. Both updates must report success to be
        /// committed; otherwise the transaction is rolled back.
        /// </summary>
        public bool Update(ref DataSet sroData, ref DataSet sroLogData)
        {
            ApplicationAssert.CheckCondition(sroData != null, "sroData can't be null", ApplicationAssert.LineNumber);
            SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString);
            SqlTransaction trans = null;
            foreach (DataRow row in sroData.Tables["SRO"].Rows)
            {
                if (row.RowState == DataRowState.Added)
                {
                    row["SROID"] = NextSROID();
                }
            }

            // Takes the ID from the first row of the first table, so sroData must hold at least
            // one row. That row's ID is written into every non-deleted log row.
            string SROID = GHelper.GetDBString(sroData.Tables[0].Rows[0]["SROID"]);
            foreach (DataRow row in sroLogData.Tables["SROLog"].Rows)
            {
                if (row.RowState == DataRowState.Added)
                    row["SROLogID"] = (new SROLog()).NextSROLogID();

                // Deleted rows are skipped because writing a field of a deleted DataRow throws.
                if (row.RowState != DataRowState.Deleted)
                    row["SROID"] = SROID;
            }
            bool success = false;
            try
            {
                using (SROs sroDB = new SROs())
                {
                    using (SROLogs sroLogDB = new SROLogs())
                    {
                        // The connection opens only after all IDs are stamped. Both data access
                        // objects then work on it through the one shared transaction.
                        conn.Open();
                        trans = conn.BeginTransaction();
                        success = sroDB.UpdateSRO(sroData, trans, conn);
                        // The &= operator still runs the log update when the SRO update reports
                        // false, and any false result leads to a rollback.
                        success &= sroLogDB.UpdateSROLog(sroLogData, trans, conn);
                        if (success)
                        {
                            // AcceptChanges marks the rows unchanged so a later save does not
                            // resend them. It runs only on success, so after a rollback the rows
                            // keep their pending state.
                            sroData.AcceptChanges();
                            sroLogData.AcceptChanges();
                            trans.Commit();
                        }
                        else
                        {
                            trans.Rollback();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (trans != null)
                    trans.Rollback();
                success = false;
                throw e;
            }
            finally
            {
                // The finally block releases the transaction and the connection on every path,
                // including after the rethrow.
                if (trans != null)
                    trans.Dispose();
                conn.Close();
                conn.Dispose();
            }
            return success;
        }
        #endregion
    }
}
