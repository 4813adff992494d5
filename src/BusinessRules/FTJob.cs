/*
 * Handles FTJob records: fetch by ID or by a raw WHERE clause, a keyword search, a combined read
 * that bundles a job with its FTJobBalance rows and their Account rows, and two saves. Job IDs
 * come from IDConfig and are keyed by the branch on each row. Update saves only the job table.
 * Update2 saves the job and its balance rows over one connection inside one SqlTransaction, so
 * both commit or both roll back. Balance rows are linked to the first job row's ID after that row
 * has received its generated ID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.DataAccess;
using DormeVan.Common.Data;

namespace DormeVan.BusinessRules
{
	/// <summary>
	/// BusinessRules component
	/// </summary>
	public class FTJob
	{
		public string NewFTJobID(string branchID)
		{
			DormeVan.BusinessRules.IDConfig idConfig = new DormeVan.BusinessRules.IDConfig();
			return idConfig.NewID("FTJobID","",branchID);
		}

		/// <summary>
		/// Both save methods use this to key added rows; NewFTJobID calls IDConfig.NewID with the
		/// same arguments instead.
		/// </summary>
		public string NextFTJobID(string branchID)
		{
			DormeVan.BusinessRules.IDConfig idConfig = new DormeVan.BusinessRules.IDConfig();
			return idConfig.NextID("FTJobID", "", branchID);
		}
		
		public FTJobData GetFTJobByFTJobID(string id)
		{
			FTJobData ftjobData;

			try
			{
				using (DormeVan.DataAccess.FTJobs ftjobsDS = new DormeVan.DataAccess.FTJobs())
				{
					ftjobData = ftjobsDS.LoadFTJobByFTJobID(id);	
				}
				if(ftjobData == null)
					ftjobData = new FTJobData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return ftjobData;
		}
		
		public FTJobData GetFTJobByCondition(string condition)
		{
			FTJobData ftjobData;

			try
			{
				using (DormeVan.DataAccess.FTJobs ftjobsDS = new DormeVan.DataAccess.FTJobs())
				{
					ftjobData = ftjobsDS.LoadFTJobByCondition(condition);	
				}
				if(ftjobData == null)
					ftjobData = new FTJobData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return ftjobData;
		}
		
		public FTJobData QueryFTJob(string queryFactor, string secuString)
		{
			string qF = " LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
			
			string filter = "FTJobID" + qF;
			filter += " OR " + "Memo" + qF;
			
			filter = "WHERE (" + filter + ")";
			
			if(secuString!=null && secuString!="")
				filter += " AND " + secuString;

			FTJobData ftjobData = new FTJob().GetFTJobByCondition(filter);

			return ftjobData;
		}

		public DataSet GetFTJobInfoByFTJobID(string id)
		{
			DataSet dsResult=new DataSet();

			DataSet myFTJobDataSet,myFTJobBalanceDataSet,myAccountDataSet;
			// Only the two hand-built WHERE clauses use the quote-escaped ID; GetFTJobByFTJobID
			// receives the raw id.
			string safeID = id == null ? null : id.Replace("'", "''");
			
			myFTJobDataSet=new FTJob().GetFTJobByFTJobID(id);
			// Each table is copied because a DataTable can belong to only one DataSet, and adding
			// the original would throw. The result holds FTJob, FTJobBalance and Account tables,
			// in that order.
			dsResult.Tables.Add(myFTJobDataSet.Tables["FTJob"].Copy());
	
			myFTJobBalanceDataSet=new FTJobBalance().GetFTJobBalanceByCondition(" WHERE FTJobID='" + safeID + "'");
			dsResult.Tables.Add(myFTJobBalanceDataSet.Tables["FTJobBalance"].Copy());

			// The subquery finds accounts through this job's balance rows. An account referenced
			// by several balance rows still comes back once, because IN tests membership.
			myAccountDataSet=new Account().GetAccountByCondition("WHERE AccountID IN (SELECT AccountID FROM FTJobBalance WHERE FTJobID = '" + safeID + "')");
			dsResult.Tables.Add(myAccountDataSet.Tables["Account"].Copy());

			return dsResult;
		}

		// 通过执行 update 语句修改数据库表中的一条或多条记录
		public bool Update(DataSet ftjobData)
		{
			// 检查数据集ftjobData是否为null
			DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(ftjobData != null, "ftjobData can't be null", DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);

			// 检查Added的数据行，并生成ID
			foreach (DataRow row in ftjobData.Tables["FTJob"].Rows)
			{
				if (DataRowState.Added == row.RowState)
				{
					// BranchID is read from the row itself, so each added job row must carry its
					// branch before it is saved.
					string branchID = DormeVan.Common.GHelper.GetDBString(row["BranchID"]);
					row["FTJobID"] = this.NextFTJobID(branchID);
					
				}
			}

			try
			{
				using (DormeVan.DataAccess.FTJobs ftjobUpdate = new DormeVan.DataAccess.FTJobs())
				{
					return ftjobUpdate.UpdateFTJob(ftjobData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		// 通过执行 update 语句修改数据库表中的一条或多条记录
		public bool Update2(ref DataSet ftjobData, ref DataSet ftjobbalanceData)
		{
			// 检查数据集ftjobData和ftjobbalanceData是否为null
			DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(ftjobData != null, "ftjobData can't be null", DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);
			DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(ftjobbalanceData != null, "ftjobbalanceData can't be null", DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);

			// 2) 建立数据连接，开始数据库事务处理
			System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString);
			// trans stays null until the connection opens, which lets the catch and finally blocks
			// tell whether a transaction exists.
			System.Data.SqlClient.SqlTransaction trans = null;

			// 检查Added的数据行，并生成ID
			foreach (DataRow row in ftjobData.Tables["FTJob"].Rows)
			{
				if (DataRowState.Added == row.RowState)
				{
					string branchID = DormeVan.Common.GHelper.GetDBString(row["BranchID"]);
					// IDs are assigned before the transaction starts, so the in-memory rows keep
					// them even when the save later rolls back.
					row["FTJobID"] = this.NextFTJobID(branchID);
				}
			}

			// 检查Added的数据行，并生成ID
			foreach (DataRow row in ftjobbalanceData.Tables["FTJobBalance"].Rows)
			{
				if (DataRowState.Added == row.RowState)
				{
					row["FTJobBalanceID"] = new FTJobBalance().NextFTJobBalanceID();
					// Every added balance row is linked to the first FTJob row, which by now holds
					// its generated ID. If the FTJob table is empty, this throws as soon as any
					// balance row is in Added state.
					row["FTJobID"]=ftjobData.Tables["FTJob"].Rows[0]["FTJobID"];//ftjobData的FTJobID肯定不为null
				}
			}

			bool bResult1,bResult2;

			// 3) 利用DataAccess组件，运行数据更新操作
			using(DormeVan.DataAccess.FTJobs ftjobDA = new DormeVan.DataAccess.FTJobs())
			using(DormeVan.DataAccess.FTJobBalances ftjobbalanceDA = new DormeVan.DataAccess.FTJobBalances())
			{
				bResult1=false;bResult2=false;
				try
				{
					cnn.Open();
					trans = cnn.BeginTransaction();

					//传递相同数据库连接和事务对象进行各操作
					bResult1=ftjobDA.UpdateFTJob(ftjobData,trans,cnn);
					bResult2=ftjobbalanceDA.UpdateFTJobBalance(ftjobbalanceData,trans,cnn);

					// The commit happens only when both data-layer calls return true; any false
					// result rolls back both.
					if(bResult1==true)
					{
						if(bResult2==true)
						{
							// 完成事务处理
							trans.Commit();
							// AcceptChanges runs only after Commit, so on failure the DataSets
							// keep their pending row states and can be submitted again. Calling it
							// earlier would mark rows unchanged even though nothing was saved.
							ftjobData.AcceptChanges();
							ftjobbalanceData.AcceptChanges();
							return true;
						}
					}
					trans.Rollback();
					return false;
				}
				catch
				{
					// Any exception, including a failure to open the connection, is turned into a
					// false result. trans is still null when the failure comes before
					// BeginTransaction, so there is nothing to roll back.
					if(trans != null)
						trans.Rollback();
					return false;
				}
				finally
				{
					// This runs on every path, including the returns above, so the transaction and
					// connection are always released.
					if(trans != null)
						trans.Dispose();
					cnn.Close();
					cnn.Dispose();
				}
			}
		}
	}
}
