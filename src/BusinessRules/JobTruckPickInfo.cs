/*
 * Business-layer access to truck pick-info records through the JobTruckPickInfos data class. It
 * draws "JTP" keys, and its loads return an empty object on no match. It also runs a keyword
 * search over JobTruckPickInfoID and Memo, and makes a plain save. This Update assigns no keys.
 * JobTruck's three-set Update calls NextJobTruckPickInfoID for added rows before saving them with
 * a trip.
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
	/// <summary>JobTruckPickInfo 的摘要说明。</summary>
	public class JobTruckPickInfo
	{
		/// <summary>
		/// 生成指定类型主键的唯一序列
		/// </summary>
		public string NextJobTruckPickInfoID()
		{
			int KeySeq = new Seq().GetNextValue("JobTruckPickInfoID");
			// A sequence value of 9 gives "JTP00009"; this prefix has three letters, unlike the
			// two-letter prefixes of the other keys.
			string ID = "JTP" + KeySeq.ToString("00000");

			return ID;
		}

		/// <summary>
		/// 按 ID 读取唯一实例
		/// </summary>
		public JobTruckPickInfoData GetJobTruckPickInfoByJobTruckPickInfoID(string id)
		{
			JobTruckPickInfoData jobtruckpickinfoData=null;
			try
			{
				using (JobTruckPickInfos db=new JobTruckPickInfos())
					jobtruckpickinfoData = db.LoadJobTruckPickInfoByJobTruckPickInfoID(id);
				// No match still yields a non-null, empty object.
				if (jobtruckpickinfoData == null) jobtruckpickinfoData = new JobTruckPickInfoData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return jobtruckpickinfoData;
		}

		/// <summary>
		/// 按条件读取唯一实例
		/// </summary>
		public JobTruckPickInfoData GetJobTruckPickInfoByCondition(string condition)
		{
			JobTruckPickInfoData jobtruckpickinfoData=null;
			try
			{
				using (JobTruckPickInfos db=new JobTruckPickInfos())
					jobtruckpickinfoData = db.LoadJobTruckPickInfoByCondition(condition);
				if (jobtruckpickinfoData == null) jobtruckpickinfoData = new JobTruckPickInfoData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return jobtruckpickinfoData;
		}

		public JobTruckPickInfoData QueryJobTruckPickInfo(string queryFactor, string secuString)
		{
			// Quotes are doubled for the SQL literal; a null factor gives LIKE '%%', matching any
			// non-null value.
			string queryString = " LIKE '%"+(queryFactor == null ? "" : queryFactor.Replace("'","''"))+"%'";
			string condition = "JobTruckPickInfoID"+queryString;
			condition=condition+" OR Memo"+queryString;

			condition = "WHERE ("+condition+")";
			// secuString is joined with AND outside the bracketed OR pair, exactly as passed.
			if ((secuString != null) && (secuString != "")) condition = condition +" AND "+ secuString;

			JobTruckPickInfoData jobtruckpickinfoData=new JobTruckPickInfo().GetJobTruckPickInfoByCondition(condition);

			return jobtruckpickinfoData;
		}

		public bool Update(DataSet jobtruckpickinfoData)
		{
			// Added rows go to the data layer with whatever key they already hold.
			ApplicationAssert.CheckCondition(jobtruckpickinfoData != null, "jobtruckpickinfoData can't be null", ApplicationAssert.LineNumber);

			try
			{
				using (JobTruckPickInfos db=new JobTruckPickInfos())
					return db.UpdateJobTruckPickInfo(jobtruckpickinfoData);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
