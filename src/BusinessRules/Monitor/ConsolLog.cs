/*
 * Business rules for consol log records: it issues zero-padded IDs from the "ConsolLogID"
 * sequence, loads records by ID or by a caller-built WHERE clause, searches ID and Memo with LIKE,
 * and saves a DataSet after numbering its added rows; each data call opens and disposes its own
 * ConsolLogs object.
 */
using System;
using System.Data;
using DormeVan.DataAccess;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.SystemFrameworks;

namespace DormeVan.BusinessRules
{
	/// <summary>
	/// Summary description for ConsolLog.
	/// </summary>
	public class ConsolLog
	{
		public string NextConsolLogID()
		{
			Seq seq = new Seq();
			long next = seq.GetNextValue("ConsolLogID");
			return next.ToString("000000");
		}

		public ConsolLogData GetConsolLogByConsolLogID(string id)
		{
			ConsolLogData consolLogData;
			try
			{
				using (ConsolLogs consolLogs = new ConsolLogs())
				{
					consolLogData = consolLogs.LoadConsolLogByConsolLogID(id);
				}
				if( consolLogData == null ) consolLogData = new ConsolLogData();
			}
			catch (Exception e)
			{
				throw e;
			}
			return consolLogData;
		}
		
		public ConsolLogData GetConsolLogByCondition(string condition)
		{
			ConsolLogData consolLogData;
			try
			{
				using (ConsolLogs consolLogs = new ConsolLogs())
				{
					consolLogData = consolLogs.LoadConsolLogByCondition(condition);
				}
				if( consolLogData == null ) consolLogData = new ConsolLogData();
			}
			catch (Exception e)
			{
				throw e;
			}
			return consolLogData;
		}

		public ConsolLogData QueryConsolLog(string queryFactor, string secuString)
		{
			// An empty secuString adds no filter; with the term abc the clause reads WHERE
			// (ConsolLogID LIKE '%abc%' OR Memo LIKE '%abc%').
			string sLike = " LIKE '%" + (queryFactor == null ? "" : queryFactor.Replace("'", "''")) + "%'"; 
			string sCondition = "ConsolLogID" + sLike;
			sCondition += " OR " + "Memo" + sLike;
			sCondition = "WHERE (" + sCondition + ")";
			if (secuString != null && secuString != "")
				sCondition += " AND " + secuString;
			ConsolLogData consolLogData = new ConsolLog().GetConsolLogByCondition(sCondition);
			return consolLogData;
		}

		public bool Update(DataSet consollogData)
		{
			ApplicationAssert.CheckCondition(consollogData != null, "consollogData can't be null", ApplicationAssert.LineNumber);

			// Each added row takes its own sequence draw, so three new rows cause three draws, in
			// row order.
			foreach (DataRow dataRow in consollogData.Tables[ConsolLogData.CONSOLLOG_TABLE].Rows)
			{
				if (DataRowState.Added == dataRow.RowState)
					dataRow[ConsolLogData.CONSOLLOGID_FIELD] = this.NextConsolLogID();
			}
			
			bool result;
			try
			{
				using (ConsolLogs consollogs = new ConsolLogs())
				{
					// The result is what the data layer reports for the save; by this point the
					// DataSet already holds the new IDs.
					result = consollogs.UpdateConsolLog(consollogData);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return result;
		}
	}
}
