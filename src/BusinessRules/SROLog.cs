/*
 * Business layer for SRO log records, built the same way as SRO. It issues six-digit IDs from the
 * SROLogID sequence, loads logs by ID or by a caller-built WHERE fragment through SROLogs, runs a
 * text search over ID and Memo, and saves a data set after giving each new row an ID. SRO also
 * uses this class to fetch an SRO's logs and to number log rows before its transactional save.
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
    public class SROLog
    {
        public SROLog() { }

        /// <summary>
        /// Pads to six digits, so 42 becomes 000042. Values past 999999 keep all their digits.
        /// </summary>
        public string NextSROLogID()
        {
            int nextValue = new Seq().GetNextValue("SROLogID");
            return nextValue.ToString("000000");
        }

        #region Get SROLog Method
        public SROLogData GetSROLogBySROLogID(string id)
        {
            try
            {
                using (SROLogs db = new SROLogs())
                {
                    SROLogData data = db.LoadSROLogBySROLogID(id);
                    if (data == null)
                        data = new SROLogData();
                    return data;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region GetSROLog Method
        public SROLogData GetSROLogByCondition(string condition)
        {
            try
            {
                using (SROLogs db = new SROLogs())
                {
                    SROLogData data = db.LoadSROLogByCondition(condition);
                    if (data == null)
                        data = new SROLogData();
                    return data;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        public SROLogData QuerySROLog(string queryFactor, string secuString)
        {
            // Doubling single quotes keeps the search text inside the LIKE literal. secuString is
            // appended unchanged after the parenthesised OR, so it restricts both branches.
            string likeFactor = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition = "SROLogID" + likeFactor;
            condition += " OR Memo" + likeFactor;

            condition = "WHERE (" + condition + ")";
            if (secuString != null && secuString != "")
            {
                condition += " AND " + secuString;
            }
            SROLogData srologData = (new SROLog()).GetSROLogByCondition(condition);
            return srologData;
        }

        #region UpdateSROLog Method
        public bool Update(DataSet srologData)
        {
            ApplicationAssert.CheckCondition(srologData != null, "srologData can't be null", ApplicationAssert.LineNumber);
            // Rows are numbered before the single update call, and the sequence is drawn once per
            // Added row. The table must be named SROLog.
            foreach (DataRow row in srologData.Tables["SROLog"].Rows)
            {
                if (row.RowState == DataRowState.Added)
                {
                    row["SROLogID"] = NextSROLogID();
                }
            }
            try
            {
                using (SROLogs db = new SROLogs())
                {
                    return db.UpdateSROLog(srologData);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
