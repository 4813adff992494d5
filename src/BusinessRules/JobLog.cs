/*
 * Business-layer access to job log records through the JobLogs data class. It draws "JL" keys, and
 * its loads return an empty JobLogData on no match. It also runs a keyword search over JobLogID
 * and Memo, and its save keys added rows before writing them.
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
	/// <summary>JobLog 的摘要说明。</summary>
	public class JobLog
	{
		/// <summary>
		/// 生成指定类型主键的唯一序列
		/// </summary>
		public string NextJobLogID()
		{
			int KeySeq = new Seq().GetNextValue("JobLogID");
			// A sequence value of 123 gives "JL0000123".
			string ID = "JL" + KeySeq.ToString("0000000");

			return ID;
		}

		/// <summary>
		/// 按 ID 读取唯一实例
		/// </summary>
		public JobLogData GetJobLogByJobLogID(string id)
		{
			JobLogData joblogData=null;
			try
			{
				using (JobLogs db=new JobLogs())
					joblogData = db.LoadJobLogByJobLogID(id);
				// No match yields an empty, non-null JobLogData, so callers check rows, not null.
				if (joblogData == null) joblogData = new JobLogData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return joblogData;
		}

		/// <summary>
		/// 按条件读取唯一实例
		/// </summary>
		public JobLogData GetJobLogByCondition(string condition)
		{
			JobLogData joblogData=null;
			try
			{
				using (JobLogs db=new JobLogs())
					joblogData = db.LoadJobLogByCondition(condition);

				if (joblogData == null) joblogData = new JobLogData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return joblogData;
		}

		public JobLogData QueryJobLog(string queryFactor, string secuString)
		{
			// Quotes are doubled for the SQL literal, and a null factor gives LIKE '%%', which
			// matches any non-null value.
			string queryString = " LIKE '%"+(queryFactor == null ? "" : queryFactor.Replace("'","''"))+"%'";
			string condition = "JobLogID"+queryString;
			condition=condition+" OR Memo"+queryString;

			condition = "WHERE ("+condition+")";
			// secuString is joined with AND outside the bracketed OR pair, exactly as passed.
			if ((secuString != null) && (secuString != "")) condition = condition +" AND "+ secuString;

			JobLogData joblogData=new JobLog().GetJobLogByCondition(condition);
			return joblogData;
		}

		public bool Update(DataSet joblogData)
		{
			ApplicationAssert.CheckCondition(joblogData != null, "joblogData can't be null", ApplicationAssert.LineNumber);
			// Every added row gets a fresh key, overwriting any caller value, before the set
			// reaches the data layer; modified and deleted rows keep theirs.
			foreach (DataRow row in joblogData.Tables["JobLog"].Rows)
				if (DataRowState.Added == row.RowState)
					row["JobLogID"] = new JobLog().NextJobLogID();
			try
			{
				using (JobLogs db=new JobLogs())
					return db.UpdateJobLog(joblogData);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
