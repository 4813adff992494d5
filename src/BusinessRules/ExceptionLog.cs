/*
 * Business rules for exception-log records. It issues six-digit IDs from the Seq counter and loads
 * rows through ExceptionLogs, by ID or by WHERE clause. It also searches ID and Memo text and
 * saves a DataSet after numbering its new rows.
 */
using System;
using System.Data;
using System.Data.Common;
using DormeVan.Common;
using DormeVan.DataAccess;

namespace DormeVan.BusinessRules
{
	public class ExceptionLog
	{
		public string NextExceptionLogID()
		{
			Seq seq = new Seq();
			return seq.GetNextValue("ExceptionLogID").ToString("000000");
		}

		/// <summary>
		/// A null load result becomes an empty ExceptionLogData.
		/// </summary>
		public Common.Data.ExceptionLogData GetExceptionLogByExceptionLogID(string id)
		{
			try
			{
				using (ExceptionLogs el = new ExceptionLogs())
				{
					Common.Data.ExceptionLogData elData = el.LoadExceptionLogByExceptionLogID(id);
					if (elData == null)
						elData = new Common.Data.ExceptionLogData();

					return elData;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// condition is forwarded verbatim; a null result becomes an empty ExceptionLogData.
		/// </summary>
		public Common.Data.ExceptionLogData GetExceptionLogByCondition(string condition)
		{
			try
			{
				using (ExceptionLogs el = new ExceptionLogs())
				{
					Common.Data.ExceptionLogData elData = el.LoadExceptionLogByCondition(condition);
					if (elData == null)
						elData = new Common.Data.ExceptionLogData();

					return elData;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Yields WHERE (ExceptionLogID LIKE '%x%' OR Memo LIKE '%x%') with quotes doubled, plus
		/// AND secuString when it is non-empty.
		/// </summary>
		public Common.Data.ExceptionLogData QueryExceptionLog(string queryFactor, string secuString)
		{
			string q = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string condition = "ExceptionLogID" + q;
			condition = condition + " OR Memo" + q;

			condition = "WHERE (" + condition + ")";
			if (secuString != null && secuString != "")
				condition = condition + " AND " + secuString;

			Common.Data.ExceptionLogData elData = new ExceptionLog().GetExceptionLogByCondition(condition);
			return elData;
		}

		/// <summary>
		/// Each Added row receives a six-digit ID before ExceptionLogs saves the table; exceptions
		/// are rethrown.
		/// </summary>
		public bool Update(System.Data.DataSet exceptionlogData)
		{
			DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(exceptionlogData != null, "exceptionlogData can't be null",
					DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);

			foreach (DataRow dr in exceptionlogData.Tables["ExceptionLog"].Rows)
				if (dr.RowState == DataRowState.Added)
					dr["ExceptionLogID"] = NextExceptionLogID();

			bool updated;
			try
			{
				using (ExceptionLogs el = new ExceptionLogs())
				{
					updated = el.UpdateExceptionLog(exceptionlogData);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}

			return updated;
		}
	}
}
