/*
 * Business-layer access to truck trip records, keyed by "JT", the last two digits of the current
 * year and a five-digit sequence value. Three save routines each open their own connection and
 * transaction, write the trip with related goods, pick-info or log sets, and commit only when
 * every data-layer update returns true. When the first trip row is new, its key is drawn and
 * copied into related rows. DisableJobTruck marks a trip disabled and unlinks its goods in one
 * transaction. Update1 reports errors as false instead of throwing.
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
	/// <summary>JobTruck 的摘要说明。</summary>
	public class JobTruck
	{
		/// <summary>
		/// 生成新的车次号
		/// </summary>
		public string NewJobTruckID()
		{
			string year=DateTime.Now.Year.ToString("0000");
			// NewJobTruckID adds one to the sequence's current value itself, whereas
			// NextJobTruckID takes its number from GetNextValue.
			int keySeq = new Seq().GetCurValue("JobTruckID");
			keySeq+=1;

			// Substring(2,2) keeps the last two year digits; with sequence value 15 the key is
			// "JT", those two digits, then "00015".
			string ID = "JT" + year.Substring(2,2) + keySeq.ToString("00000");

			return ID;
		}

		/// <summary>
		/// 获取下一个车次号
		/// </summary>
		public string NextJobTruckID()
		{
			string year=DateTime.Now.Year.ToString("0000");
			int keySeq = new Seq().GetNextValue("JobTruckID");

			string ID = "JT" + year.Substring(2,2) + keySeq.ToString("00000");

			return ID;
		}

		/// <summary>
		/// 按 ID 读取唯一实例
		/// </summary>
		public JobTruckData GetJobTruckByJobTruckID(string id)
		{
			JobTruckData jobtruckData=null;
			try
			{
				using (JobTrucks db=new JobTrucks())
					jobtruckData = db.LoadJobTruckByJobTruckID(id);
				// No match still yields a non-null, empty JobTruckData.
				if (jobtruckData == null) jobtruckData = new JobTruckData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return jobtruckData;
		}

		/// <summary>
		/// 按条件读取唯一实例
		/// </summary>
		public JobTruckData GetJobTruckByCondition(string condition)
		{
			JobTruckData jobtruckData=null;
			try
			{
				using (JobTrucks db=new JobTrucks())
					jobtruckData = db.LoadJobTruckByCondition(condition);

				if (jobtruckData == null) jobtruckData = new JobTruckData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return jobtruckData;
		}

		public JobTruckData QueryJobTruck(string queryFactor, string secuString)
		{
			// The search has the same shape as the other query builders: quotes are doubled,
			// JobTruckID or Memo is matched, and secuString is appended after AND.
			string queryString = " LIKE '%"+(queryFactor == null ? "" : queryFactor.Replace("'","''"))+"%'";
			string condition = "JobTruckID"+queryString;
			condition=condition+" OR Memo"+queryString;

			condition = "WHERE ("+condition+")";
			if ((secuString != null) && (secuString != "")) condition = condition +" AND "+ secuString;

			JobTruckData jobtruckData=new JobTruck().GetJobTruckByCondition(condition);

			return jobtruckData;
		}

		public bool Update(ref DataSet jobtruckData,ref DataSet jobGoodsData)
		{			
			ApplicationAssert.CheckCondition(jobtruckData != null, "jobtruckData can't be null", ApplicationAssert.LineNumber);

			SqlConnection conn=new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction tx=null;

			bool bRet=false;

			try
			{
				using (JobTrucks db=new JobTrucks())
				using(JobGoodss db2=new JobGoodss())
				{
					conn.Open();
					tx=conn.BeginTransaction();

					// Only the first JobTruck row is checked. When it is new, its drawn key is
					// written into every goods row, replacing any truck key they held, so the
					// saved goods point at the new trip.
					if(
						jobtruckData.Tables["JobTruck"].Rows.Count > 0 &&
						jobtruckData.Tables["JobTruck"].Rows[0].RowState==DataRowState.Added)
					{
						//增加，通知JobGoodss进行车次编号更新
						string jobTruckID = NextJobTruckID();
						jobtruckData.Tables["JobTruck"].Rows[0]["JobTruckID"] = jobTruckID;
						foreach(DataRow row in jobGoodsData.Tables["JobGoods"].Rows)
						{
							row["JobTruckID"] = jobTruckID;
						}
					}

					// The trip is written before its goods in the same transaction; both writes
					// run, and any false result rolls both back.
					bRet=db.UpdateJobTruck(jobtruckData,tx,conn);
					bRet &= db2.UpdateJobGoods(jobGoodsData,tx,conn);

					if(bRet)
					{
						// States are accepted only after success, so a rolled-back call leaves the
						// pending changes in the sets.
						jobtruckData.AcceptChanges();
						jobGoodsData.AcceptChanges();
						tx.Commit();
					}
					else
						tx.Rollback();

					
					
				}
			}
			catch(Exception ex)
			{
				// tx is null if opening or beginning the transaction failed; either way the error
				// is rethrown to the caller.
				if (tx != null)
					tx.Rollback();
				bRet=false;
				throw ex;
			}
			finally
			{
				// Closes the connection on every exit.
				if (tx != null)
					tx.Dispose();
				conn.Close();
				conn.Dispose();
			}
			return bRet;
		}




		/// <summary>
		/// 禁用车次
		/// </summary>
		/// <returns>成功返回true, 失败返回false</returns>
		public bool DisableJobTruck(string jobTruckID)
		{
			// A null or empty key fails here, before anything is loaded.
			ApplicationAssert.CheckCondition(jobTruckID != null && jobTruckID != "", "jobtruckData can't be null", ApplicationAssert.LineNumber);

			//载入车次
			DataSet jobtruckData=GetJobTruckByJobTruckID(jobTruckID);

			//载入车次下的货物
			DataSet jobGoodsData=new JobGoods().GetJobGoodsByCondition(string.Format(" WHERE {0}='{1}'","JobTruckID",jobTruckID == null ? "" : jobTruckID.Replace("'","''")));

			// The load returns an empty object rather than null, so a missing trip shows as zero
			// rows, and the method returns false before any write.
			if(jobtruckData==null || jobtruckData.Tables[0].Rows.Count!=1)
				return false;

			//修改车次状态="已禁用"
			DataRow row=jobtruckData.Tables[0].Rows[0];
			// Only the status changes on the trip row; the goods rows lose their trip link in the
			// loop below.
			row["JobTruckStatusID"]="Disable";

			//清空货物车次
			foreach(DataRow rowJobGoods in jobGoodsData.Tables[0].Rows)
				rowJobGoods["JobTruckID"]=DBNull.Value;

			//保存数据库
			SqlConnection conn=new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction tx=null;
			bool bRet=false;

			try
			{
				using (JobTrucks db=new JobTrucks())
				using(JobGoodss db2=new JobGoodss())
				{
					conn.Open();
					tx=conn.BeginTransaction();

					//修改车次 
					bRet=db.UpdateJobTruck(jobtruckData,tx,conn);

					//把货物的车次编清空
					bRet &= db2.UpdateJobGoods(jobGoodsData,tx,conn);

					// The status change and the unlinking of goods commit or roll back together.
					if(bRet)
					{
						jobtruckData.AcceptChanges();
						jobGoodsData.AcceptChanges();
						tx.Commit();
					}
					else
						tx.Rollback();
				}
			}
			catch(Exception ex)
			{
				if (tx != null)
					tx.Rollback();
				bRet=false;
				throw ex;
			}
			finally
			{
				if (tx != null)
					tx.Dispose();
				conn.Close();
				conn.Dispose();
			}
			return bRet;
		}




		/// <summary>
		/// Saves a trip with its goods and pick-info rows in one transaction.
		/// </summary>
		public bool Update(DataSet jobtruckData,DataSet jobGoodsData,DataSet jobTruckPickInfoData)
		{
			ApplicationAssert.CheckCondition(jobtruckData != null, "jobtruckData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(jobTruckPickInfoData != null,"jobTruckPickInfoData can't be null", ApplicationAssert.LineNumber);

			SqlConnection conn=new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction tx=null;

			// Added pick-info rows get fresh keys before the connection opens, overwriting any
			// caller value.
			bool bRet=false;
			//取合法的主键
			foreach(DataRow row in  jobTruckPickInfoData.Tables["JobTruckPickInfo"].Rows )
				if(row.RowState==DataRowState.Added)
					row["JobTruckPickInfoID"] = new JobTruckPickInfo().NextJobTruckPickInfoID();

			try
			{		

				using (JobTrucks db=new JobTrucks())
					using(JobGoodss db2=new JobGoodss())
						using(JobTruckPickInfos db3=new JobTruckPickInfos())
						{
							conn.Open();
							tx=conn.BeginTransaction();

							if(
								jobtruckData.Tables["JobTruck"].Rows.Count > 0 &&
								jobtruckData.Tables["JobTruck"].Rows[0].RowState==DataRowState.Added)
							{
								//增加，通知JobGoodss及JobTruckPickInfos进行车次编号更新
								string jobTruckID = NextJobTruckID();
								jobtruckData.Tables["JobTruck"].Rows[0]["JobTruckID"] = jobTruckID;
								foreach(DataRow row in jobGoodsData.Tables["JobGoods"].Rows)
								{
									// Only goods rows that already hold a truck key move to the
									// new key; DBNull rows stay unlinked. Example: a row with a
									// placeholder key ends with the new key, while a DBNull row
									// stays DBNull.
									if(row["JobTruckID"]!=DBNull.Value)
										row["JobTruckID"] = jobTruckID;
								}
								//JobTruckPickInfoData
								foreach(DataRow row in jobTruckPickInfoData.Tables["JobTruckPickInfo"].Rows)
								{
									// Every pick-info row, new or not, is pointed at the new trip.
									row["JobTruckID"] = jobTruckID;
								}
							}

							// Writes run for the trip, then goods, then pick info; any false rolls
							// back all three.
							bRet=db.UpdateJobTruck(jobtruckData,tx,conn);
							bRet &= db2.UpdateJobGoods(jobGoodsData,tx,conn);
							bRet &= db3.UpdateJobTruckPickInfo(jobTruckPickInfoData,tx,conn);

							if(bRet)
							{
								jobtruckData.AcceptChanges();
								jobGoodsData.AcceptChanges();
								jobTruckPickInfoData.AcceptChanges();
								tx.Commit();
							}
							else
								tx.Rollback();
					}

			}
			catch(Exception ex)
			{
				if (tx != null)
					tx.Rollback();
				bRet=false;
				throw ex;
			}
			finally
			{
				if (tx != null)
					tx.Dispose();
				conn.Close();
				conn.Dispose();
			}
			return bRet;
		}

		/// <summary>
		/// Saves trip, goods and log rows in one transaction without drawing a trip key, so the
		/// trip rows go out with the keys they carry.
		/// </summary>
		public bool Update1(DataSet jobTruckData,DataSet jobGoodsData,ref DataSet jobLogData)
		{
			ApplicationAssert.CheckCondition(jobTruckData != null, "jobTruckData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(jobGoodsData != null, "jobLogData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(jobLogData != null, "jobLogData can't be null", ApplicationAssert.LineNumber);

			SqlConnection conn=new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction tx=null;

			// Log rows take their JobID from the first trip row; an empty JobTruck table throws
			// here, before the try, and that error reaches the caller.
			string jobID=GHelper.GetDBString(jobTruckData.Tables["JobTruck"].Rows[0]["JobID"]);

			// Only added log rows get a fresh key and the trip's JobID; existing rows keep both.
			foreach(DataRow row in jobLogData.Tables["JobLog"].Rows)
			{
				if(row.RowState==DataRowState.Added)
				{
					row["JobLogID"] = new JobLog().NextJobLogID();
					row["JobID"]=jobID;
				}
			}

			using (JobTrucks db=new JobTrucks())
			using(JobGoodss db2=new JobGoodss())
			using(JobLogs db3=new JobLogs())
			{
				bool bRet=true;
				try
				{
					conn.Open();
					tx=conn.BeginTransaction();
					bRet=db.UpdateJobTruck(jobTruckData,tx,conn);
					bRet &=db2.UpdateJobGoods(jobGoodsData,tx,conn);
					bRet &=db3.UpdateJobLog(jobLogData,tx,conn);

					// Here the commit comes before AcceptChanges, the reverse of the order in the
					// other save routines.
					if(bRet)
					{
						tx.Commit();
						jobTruckData.AcceptChanges();
						jobGoodsData.AcceptChanges();
						jobLogData.AcceptChanges();
						return true;
					}
					else
					{
						tx.Rollback();
						return false;
					}
				}
				catch
				{
					// Any error is swallowed after the rollback, so callers see false both for a
					// failed update and for an exception.
					if (tx != null)
						tx.Rollback();
					return false;
				}
				finally
				{
					// This runs after each return above, so the connection is closed before the
					// result reaches the caller.
					if (tx != null)
						tx.Dispose();
					conn.Close();
					conn.Dispose();
				}
			}//JobTrucks
		}
	}
}
