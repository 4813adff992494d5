/*
 * Business-layer access to job log type records through the JobLogTypes data class. Its loads
 * return an empty JobLogTypeData on no match, and it runs a keyword search over JobLogTypeID and
 * Memo before saving. No key is generated here, so added rows reach the data layer with whatever
 * JobLogTypeID they already hold.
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
	/// <summary>JobLogType 的摘要说明。</summary>
	public class JobLogType
	{
		/// <summary>
		/// 按 ID 读取唯一实例
		/// </summary>
		public JobLogTypeData GetJobLogTypeByJobLogTypeID(string id)
		{
			JobLogTypeData joblogtypeData=null;
			try
			{
				using (JobLogTypes db=new JobLogTypes())
					joblogtypeData = db.LoadJobLogTypeByJobLogTypeID(id);
				// No match still yields a non-null, empty object.
				if (joblogtypeData == null) joblogtypeData = new JobLogTypeData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return joblogtypeData;
		}

		/// <summary>
		/// 按条件读取唯一实例
		/// </summary>
		public JobLogTypeData GetJobLogTypeByCondition(string condition)
		{
			JobLogTypeData joblogtypeData=null;
			try
			{
				using (JobLogTypes db=new JobLogTypes())
					joblogtypeData = db.LoadJobLogTypeByCondition(condition);
				if (joblogtypeData == null) joblogtypeData = new JobLogTypeData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return joblogtypeData;
		}

		public JobLogTypeData QueryJobLogType(string queryFactor, string secuString)
		{
			// Example: factor ab'c builds "WHERE (JobLogTypeID LIKE '%ab''c%' OR Memo LIKE
			// '%ab''c%')".
			string queryString = " LIKE '%"+(queryFactor == null ? "" : queryFactor.Replace("'","''"))+"%'";
			string condition = "JobLogTypeID"+queryString;
			condition=condition+" OR Memo"+queryString;

			condition = "WHERE ("+condition+")";
			// secuString is appended after AND as given, outside the brackets.
			if ((secuString != null) && (secuString != "")) condition = condition +" AND "+ secuString;

			JobLogTypeData joblogtypeData=new JobLogType().GetJobLogTypeByCondition(condition);

			return joblogtypeData;
		}

		public bool Update(DataSet joblogtypeData)
		{
			ApplicationAssert.CheckCondition(joblogtypeData != null, "joblogtypeData can't be null", ApplicationAssert.LineNumber);

			try
			{
				using (JobLogTypes db=new JobLogTypes())
					return db.UpdateJobLogType(joblogtypeData);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
