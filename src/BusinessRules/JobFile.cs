/*
 * Business-layer access to job file records: it draws "JF" keys and bill numbers, loads records
 * through the JobFiles data class, builds keyword searches and saves changes. Loads hand back an
 * empty JobFileData instead of null when nothing is found. UpdateFileBL saves a job file set and
 * its goods set in one SQL transaction, on a connection it opens and closes itself. When asked, it
 * takes a new bill number inside that same transaction before the save.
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
	/// <summary>JobFile 的摘要说明。</summary>
	public class JobFile
	{
		/// <summary>
		/// 生成指定类型主键的唯一序列
		/// </summary>
		public string NextJobFileID()
		{
			int KeySeq = new Seq().GetNextValue("JobFileID");
			// A sequence value of 42 gives "JF000042"; the pattern pads to six digits, but longer
			// values keep all their digits.
			string ID = "JF" + KeySeq.ToString("000000");

			return ID;
		}
		/// <summary>
		/// 获得下一提单号
		/// </summary>
		public string NewBLNo(string jobID)
		{
			return new IDConfig().NewID("BLNo",jobID,"");
		}
		public string NextBLNo(string jobID)
		{
			return new IDConfig().NextID("BLNo",jobID,"");
		}
		/// <summary>更新提单时，可能需要获取最新的提单号，通过事务取号，如果最后返回失败，则不会占用号</summary>
		public string NextBLNo(string jobID,SqlTransaction tx,SqlConnection conn)
		{
			return new IDConfig().NextID("BLNo",jobID,"",tx,conn);
		}

		/// <summary>
		/// 按 ID 读取唯一实例
		/// </summary>
		public JobFileData GetJobFileByJobFileID(string id)
		{
			JobFileData jobfileData=null;
			try
			{
				using (JobFiles db=new JobFiles())
					jobfileData = db.LoadJobFileByJobFileID(id);
				// No match still yields a non-null, empty JobFileData, so callers test its rows
				// rather than null.
				if (jobfileData == null) jobfileData = new JobFileData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return jobfileData;
		}

		/// <summary>
		/// 按条件读取唯一实例
		/// </summary>
		public JobFileData GetJobFileByCondition(string condition)
		{
			JobFileData jobfileData=null;
			try
			{
				using (JobFiles db=new JobFiles())
					jobfileData = db.LoadJobFileByCondition(condition);
				if (jobfileData == null) jobfileData = new JobFileData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return jobfileData;
		}

	   public JobFileData QueryJobFile(string queryFactor, string secuString)
		{
			// Quotes are doubled so the text stays inside the SQL literal, e.g. ab'c becomes LIKE
			// '%ab''c%'; a null factor gives LIKE '%%', which matches any non-null value.
			string queryString = " LIKE '%"+(queryFactor == null ? "" : queryFactor.Replace("'","''"))+"%'";
			string condition = "JobFileID"+queryString;
			condition=condition+" OR Memo"+queryString;

			// The brackets keep the OR pair together, so the appended secuString filter limits
			// both columns.
			condition = "WHERE ("+condition+")";
			if ((secuString != null) && (secuString != "")) condition = condition +" AND "+ secuString;

			JobFileData jobfileData=new JobFile().GetJobFileByCondition(condition);

			return jobfileData;
		}

		public bool Update(ref DataSet jobfileData)
		{
			ApplicationAssert.CheckCondition(jobfileData != null, "jobfileData can't be null", ApplicationAssert.LineNumber);
			// Every added row gets a fresh key here, replacing any key the caller set; one
			// sequence value is drawn per added row.
			foreach (DataRow row in jobfileData.Tables["JobFile"].Rows)
				if (DataRowState.Added == row.RowState)
					row["JobFileID"] = NextJobFileID();

			try
			{
				using (JobFiles db=new JobFiles())
					return db.UpdateJobFile(jobfileData);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}


		// 提单更新
		public bool UpdateFileBL(ref DataSet jobfileData,ref DataSet dsJobGoods,bool needNewBLNo)
		{
			// Unlike Update, the key loop below fills only added rows whose JobFileID is DBNull,
			// so keys set by the caller survive.
			ApplicationAssert.CheckCondition(jobfileData != null, "jobfileData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(dsJobGoods != null, "dsJobGoods can't be null", ApplicationAssert.LineNumber);
			

			//增加文档
			foreach (DataRow row in jobfileData.Tables["JobFile"].Rows)
				if (DataRowState.Added == row.RowState && row["JobFileID"]==DBNull.Value)
					row["JobFileID"] = NextJobFileID();


			SqlConnection conn=new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction tx=null;
			bool bRet=false;
			try
			{
				using (JobFiles db=new JobFiles())
				using(JobGoodss db1=new JobGoodss())
				{
					conn.Open();
					tx=conn.BeginTransaction();
					// Only the first JobFile row is examined and renumbered, and only when a new
					// number is asked for and its type is "HouseBL"; an empty table throws here
					// and the transaction is rolled back.
					if(needNewBLNo && jobfileData.Tables["JobFile"].Rows[0]["JobFileTypeID"].ToString().Equals("HouseBL"))
					{
						string jobID = DormeVan.Common.GHelper.GetDBString(jobfileData.Tables["JobFile"].Rows[0]["JobID"]);
						string blNo=this.NextBLNo(jobID,tx,conn);
						jobfileData.Tables["JobFile"].Rows[0]["FileNo"]=blNo;
					}
					// Both saves run even if the first returns false; the &= result makes any
					// false roll back the whole pair.
					bRet=db.UpdateJobFile(jobfileData,tx,conn);
					bRet &= db1.UpdateJobGoods(dsJobGoods,tx,conn);

					if(bRet)
					{
						// Row states are accepted only on success, so after a rollback the sets
						// still carry their pending changes for a later save.
						jobfileData.AcceptChanges();
						dsJobGoods.AcceptChanges();
						tx.Commit();
					}
					else
						tx.Rollback();
				}

			}
			catch(Exception ex)
			{
				// tx is still null when Open or BeginTransaction failed, so there is nothing to
				// roll back.
				if (tx != null)
					tx.Rollback();
				bRet=false;
				throw ex;
			}
			finally
			{
				// This runs on every exit, including after the rethrow, so the connection is
				// closed however the call ends.
				if (tx != null)
					tx.Dispose();
				conn.Close();
				conn.Dispose();
			}
			return bRet;
		}
	}
}
