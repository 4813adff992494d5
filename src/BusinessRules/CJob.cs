/*
 * Business rules for a CJob record and its related tables: CJobGoods, CJobBalanceInfo/CJobBalance,
 * CJobLog and CJobJoinPage. The class can load a job, assemble all its tables into one DataSet,
 * save a job with its child tables, build container summary strings and run a free-text job
 * search. The Update overloads prepare everything in memory first: they assign IDs to added child
 * rows and mirror CJobBalanceInfo edits onto CJobBalance rows. Then, inside one SqlTransaction,
 * they stamp a new job's ID on its children and write each DataSet through data-access classes
 * that share the connection and transaction. They accept changes and commit only when every write
 * reports success.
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
	public class CJob
	{
		public string NewCJobID(string branchID)
		{
			return new IDConfig().NewID("CJobID", "", branchID);
		}

		public string NextCJobID(string branchID)
		{
			return new IDConfig().NextID("CJobID", "", branchID);
		}

		/// <summary>
		/// Never returns null: if the loader returns null, an empty CJobData is returned instead,
		/// so callers can index its tables directly.
		/// </summary>
		public CJobData GetCJobByCJobID(string id)
		{
			CJobData data;
			try
			{
				using (CJobs jobs = new CJobs())
				{
					data = jobs.LoadCJobByCJobID(id);
				}
				if (data == null) data = new CJobData();
			}
			catch (Exception exception)
			{
				throw exception;
			}

			return data;
		}

		/// <summary>
		/// The condition is passed through as raw SQL text, so callers must quote any values they
		/// embed (see SqlQuote).
		/// </summary>
		public CJobData GetCJobByCondition(string condition)
		{
			CJobData data;
			try
			{
				using (CJobs jobs = new CJobs())
				{
					data = jobs.LoadCJobByCondition(condition);
				}
				if (data == null) data = new CJobData();
			}
			catch (Exception exception)
			{
				throw exception;
			}

			return data;
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a single-quoted SQL literal, e.g. O'Neil
		/// becomes O''Neil; null becomes an empty string.
		/// </summary>
		private static string SqlQuote(string value)
		{
			return value == null ? string.Empty : value.Replace("'", "''");
		}

		/// <summary>
		/// Precondition: the CJob table holds at least one row, and only Rows[0] is used as the
		/// job. The DataSets are changed in place: IDs are assigned, a deleted info row is restored
		/// and deleted again, and changes are accepted on success. Returns true only when all four
		/// table writes report success.
		/// </summary>
		public bool Update(ref DataSet cjobData, ref DataSet cjobGoodsData, ref DataSet cjobBalanceInfoData, ref DataSet cjobLogData)
		{
			ApplicationAssert.CheckCondition(cjobData != null, "jobData can't be null", ApplicationAssert.LineNumber);

			string cjobStatusID;
			// Read once up front; a value of "Disabled" decides the BalanceStatusID given to added
			// and modified balance rows.
			cjobStatusID=cjobData.Tables["CJob"].Rows[0]["CJobStatusID"].ToString();

			// Created here but opened only inside the try block, whose finally closes and disposes
			// it.
			SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction trans = null;

			// Added goods rows get a fresh CJobGoodsID. For an existing job, every non-deleted row
			// is linked to its CJobID; for a new job, the link is made later in the transaction
			// once the job ID exists. Deleted rows are skipped because their current values cannot
			// be read or written.
			foreach(DataRow row in cjobGoodsData.Tables["CJobGoods"].Rows)
			{
				if(row.RowState==DataRowState.Added)
                   	row["CJobGoodsID"]=(new CJobGoods()).NextCJobGoodsID();

				if(cjobData.Tables["CJob"].Rows[0].RowState!=DataRowState.Added && row.RowState!=DataRowState.Deleted)
					row["CJobID"]=cjobData.Tables["CJob"].Rows[0]["CJobID"];
			}

		// Same ID and link rules as the goods loop, applied to log rows.
		foreach(DataRow row in cjobLogData.Tables["CJobLog"].Rows)
		{
			if(row.RowState==DataRowState.Added)
				row["CJobLogID"]=(new CJobLog()).NextCJobLogID();

			if(cjobData.Tables["CJob"].Rows[0].RowState!=DataRowState.Added && row.RowState!=DataRowState.Deleted)
				row["CJobID"]=cjobData.Tables["CJob"].Rows[0]["CJobID"];
		}

			// A new job starts from an empty balance set. An existing job loads its stored
			// CJobBalance rows so modified and deleted info rows can be matched by CJobBalanceID.
			DataSet cjobBalanceData;
			if(cjobData.Tables["CJob"].Rows[0].RowState==DataRowState.Added)
				cjobBalanceData=new CJobBalanceData();
			else cjobBalanceData=(new CJobBalance()).GetCJobBalanceByCondition("WHERE CJobID='"+SqlQuote(cjobData.Tables["CJob"].Rows[0]["CJobID"].ToString())+"'");
			DataRow tempRow;
			DataRow [] expenseRows;
			DataRow [] tmpRows;
			// CJobBalanceInfo is the table the caller edits, but it is not written itself: each
			// added, modified or deleted info row is mirrored onto a CJobBalance row, and only
			// those rows are saved.
			foreach(DataRow row in cjobBalanceInfoData.Tables["CJobBalanceInfo"].Rows)
			{
				if(row.RowState==DataRowState.Added)
				{
					// The row is attached to the table before its fields are filled; its state is
					// Added either way.
					tempRow=cjobBalanceData.Tables["CJobBalance"].NewRow();
					cjobBalanceData.Tables["CJobBalance"].Rows.Add(tempRow);
					tempRow["BalanceDirectionID"]=row["BalanceDirectionID"];
					tempRow["Amount"]=row["Amount"];
					tempRow["CJobBalanceID"]=(new CJobBalance()).NextCJobBalanceID();
					if(cjobStatusID=="Disabled")
						tempRow["BalanceStatusID"]="Disabled";
					else
						tempRow["BalanceStatusID"]="Normal";
					tempRow["CoagentID"]=row["CoagentID"];
					// The info column FeeTypeID maps to the balance column CFeeTypeID.
					tempRow["CFeeTypeID"]=row["FeeTypeID"];
					tempRow["CJobID"]=cjobData.Tables["CJob"].Rows[0]["CJobID"];
					tempRow["MoneyTypeID"]=row["MoneyTypeID"];
					tempRow["BranchID"]=row["BranchID"];
					tempRow["CreateID"]=row["CreateID"];
					tempRow["CreateTime"]=row["CreateTime"];
					tempRow["TimeStamp"]=row["TimeStamp"];
					tempRow["UpdateID"]=row["UpdateID"];
					tempRow["UpdateTime"]=row["UpdateTime"];
					tempRow["Memo"]=row["Memo"];

					// Writing the new ID back ties the info row to its balance row, which later
					// modify and delete passes rely on.
					row["CJobBalanceID"]=tempRow["CJobBalanceID"];
				}
				else if(row.RowState==DataRowState.Modified)
				{
					// Precondition: a loaded balance row with this CJobBalanceID exists, since
					// element 0 is used without a length check. BalanceDirectionID is not copied
					// on modification.
					tmpRows=cjobBalanceData.Tables["CJobBalance"].Select("CJobBalanceID='"+row["CJobBalanceID"]+"'");
					tmpRows[0]["Amount"]=row["Amount"];
					tmpRows[0]["CoagentID"]=row["CoagentID"]; 
					tmpRows[0]["CFeeTypeID"]=row["FeeTypeID"]; 
					tmpRows[0]["MoneyTypeID"]=row["MoneyTypeID"];
					tmpRows[0]["CreateID"]=row["CreateID"]; 
					tmpRows[0]["BranchID"]=row["BranchID"]; 
					tmpRows[0]["CreateTime"]=row["CreateTime"]; 
					tmpRows[0]["TimeStamp"]=row["TimeStamp"]; 
					tmpRows[0]["UpdateID"]=row["UpdateID"]; 
					tmpRows[0]["UpdateTime"]=row["UpdateTime"]; 
					tmpRows[0]["Memo"]=row["Memo"]; 
					// When the job is disabled, the balance is marked Disabled and its AccountID
					// is cleared; otherwise BalanceStatusID keeps its stored value.
					if(cjobStatusID=="Disabled")
					{
						tmpRows[0]["BalanceStatusID"]="Disabled";
						tmpRows[0]["AccountID"]=System.DBNull.Value;
					}
				}
				else if(row.RowState==DataRowState.Deleted)
				{
					// Current values of a deleted row cannot be read, so the deletion is undone to
					// read CJobBalanceID, the matching balance row (if any) is deleted, and the
					// info row is deleted again.
					row.RejectChanges();
					expenseRows=cjobBalanceData.Tables["CJobBalance"].Select("CJobBalanceID='"+row["CJobBalanceID"]+"'");
					if(expenseRows.Length>0)expenseRows[0].Delete();
					row.Delete();
				}
			}
			// The data-access objects live only for the duration of the transaction and are
			// disposed after the connection is closed.
			bool result=false;
			using(CJobs cjobs=new CJobs())
			{
				using(CJobGoodss cjobGoodss=new CJobGoodss())
				{
					using(CJobBalances cjobBalances=new CJobBalances())
					{
						using (CJobLogs cjobLogs=new CJobLogs())
						{
							try
							{
							conn.Open();
							trans = conn.BeginTransaction();
							// For a new job the CJobID is generated inside the transaction and
							// stamped on every non-deleted goods, balance and log row. Info rows
							// do not get it because they are never saved.
							if(cjobData.Tables["CJob"].Rows[0].RowState==DataRowState.Added)
							{
								string branchID;
								branchID=GHelper.GetDBString(cjobData.Tables["CJob"].Rows[0]["BranchID"]);
								//设置ID
								string id =new IDConfig().NextID("CJobID","",branchID);
								cjobData.Tables["CJob"].Rows[0]["CJobID"]=id;
								foreach(DataRow row in cjobGoodsData.Tables["CJobGoods"].Rows)
									if(row.RowState!=DataRowState.Deleted)
										row["CJobID"]=id;
								foreach(DataRow row in cjobBalanceData.Tables["CJobBalance"].Rows)
									if(row.RowState!=DataRowState.Deleted)
										row["CJobID"]=id;
								foreach(DataRow row in cjobLogData.Tables["CJobLog"].Rows)
									if(row.RowState!=DataRowState.Deleted)
										row["CJobID"]=id;
							}
						

							// The job row is written before its child tables. The
							// non-short-circuit & runs every write even after one fails, e.g. true
							// & false & true & true gives false, and the whole transaction is
							// rolled back.
							result=cjobs.UpdateCJob(cjobData,trans,conn);
							result=result&cjobGoodss.UpdateCJobGoods(cjobGoodsData,trans,conn);
							result=result&cjobBalances.UpdateCJobBalance(cjobBalanceData,trans,conn);
							result=result&cjobLogs.UpdateCJobLog(cjobLogData,trans,conn);	
						
							if (result)
							{
								// On success every DataSet, including the unsaved balance info, is
								// marked unchanged before committing. On a false result they keep
								// their pending row states.
								cjobData.AcceptChanges();
								cjobGoodsData.AcceptChanges();
								cjobBalanceData.AcceptChanges();
								cjobBalanceInfoData.AcceptChanges();
								cjobLogData.AcceptChanges();
								trans.Commit();
							}
							else
							{
								trans.Rollback();
							}
							}
							catch(Exception e)
							{
								// The rollback is guarded because Open or BeginTransaction may
								// have thrown before trans was set; the exception then propagates
								// to the caller.
								if (trans != null) trans.Rollback();
								result=false;
								throw e;
							}
							finally
							{
								if (trans != null) trans.Dispose();
								conn.Close();
								conn.Dispose();
							}
						}
					}
				}
			}
			
			return result;
        }
		
		/// <summary>
		/// Same flow as the four-set overload, plus CJobJoinPage rows, and CJobGoodsID is carried
		/// between info and balance rows. All five DataSets are checked for null.
		/// </summary>
		public bool Update(ref DataSet cjobData, ref DataSet cjobGoodsData, ref DataSet cjobBalanceInfoData, ref DataSet cjobLogData, ref DataSet cjobJoinPageData)
		{
			ApplicationAssert.CheckCondition(cjobData != null, "jobData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(cjobGoodsData != null, "cjobGoodsData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(cjobBalanceInfoData != null, "cjobBalanceInfoData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(cjobLogData != null, "cjobLogData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(cjobJoinPageData != null, "cjobJoinPageData can't be null", ApplicationAssert.LineNumber);

			string cjobStatusID;
			cjobStatusID = cjobData.Tables["CJob"].Rows[0]["CJobStatusID"].ToString();

			SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction trans = null;

			foreach (DataRow row in cjobGoodsData.Tables["CJobGoods"].Rows)
			{
				if (row.RowState == DataRowState.Added)
				   row["CJobGoodsID"] = (new CJobGoods()).NextCJobGoodsID();

				if (cjobData.Tables["CJob"].Rows[0].RowState != DataRowState.Added && row.RowState != DataRowState.Deleted)
					row["CJobID"] = cjobData.Tables["CJob"].Rows[0]["CJobID"];
			}

			// Join page rows follow the same rule as goods and logs: a fresh ID when added, and a
			// link to an existing job's CJobID when not deleted.
			foreach (DataRow row in cjobJoinPageData.Tables["CJobJoinPage"].Rows)
			{
				if (row.RowState == DataRowState.Added)
					row["CJobJoinPageID"] = (new CJobJoinPage()).NextCJobJoinPageID();

				if (cjobData.Tables["CJob"].Rows[0].RowState != DataRowState.Added && row.RowState != DataRowState.Deleted)
					row["CJobID"] = cjobData.Tables["CJob"].Rows[0]["CJobID"];
			}

			foreach(DataRow row in cjobLogData.Tables["CJobLog"].Rows)
			{
				if (row.RowState == DataRowState.Added)
					row["CJobLogID"] = (new CJobLog()).NextCJobLogID();

				if (cjobData.Tables["CJob"].Rows[0].RowState != DataRowState.Added && row.RowState != DataRowState.Deleted)
					row["CJobID"] = cjobData.Tables["CJob"].Rows[0]["CJobID"];
			}

			DataSet cjobBalanceData;
			if (cjobData.Tables["CJob"].Rows[0].RowState == DataRowState.Added)
				cjobBalanceData = new CJobBalanceData();
			else cjobBalanceData = (new CJobBalance()).GetCJobBalanceByCondition("WHERE CJobID='" + SqlQuote(cjobData.Tables["CJob"].Rows[0]["CJobID"].ToString()) + "'");
			DataRow tempRow;
			DataRow [] expenseRows;
			DataRow [] tmpRows; 
			foreach (DataRow row in cjobBalanceInfoData.Tables["CJobBalanceInfo"].Rows)
			{
				if (row.RowState == DataRowState.Added)
				{
					tempRow = cjobBalanceData.Tables["CJobBalance"].NewRow();
					cjobBalanceData.Tables["CJobBalance"].Rows.Add(tempRow);
					tempRow["BalanceDirectionID"] = row["BalanceDirectionID"];
					tempRow["Amount"] = row["Amount"];
					tempRow["CJobBalanceID"] = (new CJobBalance()).NextCJobBalanceID();
					if (cjobStatusID == "Disabled")
						tempRow["BalanceStatusID"] = "Disabled";
					else
						tempRow["BalanceStatusID"] = "Normal";
					tempRow["CoagentID"] = row["CoagentID"];
					tempRow["CFeeTypeID"] = row["FeeTypeID"];
					tempRow["CJobID"] = cjobData.Tables["CJob"].Rows[0]["CJobID"];
					// Links the balance row to a goods row of the same job, taken straight from
					// the info row.
					tempRow["CJobGoodsID"] = row["CJobGoodsID"];
					tempRow["MoneyTypeID"] = row["MoneyTypeID"];
					tempRow["BranchID"] = row["BranchID"];
					tempRow["CreateID"] = row["CreateID"];
					tempRow["CreateTime"] = row["CreateTime"];
					tempRow["TimeStamp"] = row["TimeStamp"];
					tempRow["UpdateID"] = row["UpdateID"];
					tempRow["UpdateTime"] = row["UpdateTime"];
					tempRow["Memo"] = row["Memo"];

					row["CJobBalanceID"] = tempRow["CJobBalanceID"];
				}
				else if (row.RowState == DataRowState.Modified)
				{
					tmpRows = cjobBalanceData.Tables["CJobBalance"].Select("CJobBalanceID='" + row["CJobBalanceID"] + "'");
					tmpRows[0]["Amount"] = row["Amount"];
					tmpRows[0]["CoagentID"] = row["CoagentID"];
					tmpRows[0]["CFeeTypeID"] = row["FeeTypeID"]; 
					tmpRows[0]["MoneyTypeID"] = row["MoneyTypeID"]; 
					tmpRows[0]["CJobGoodsID"] = row["CJobGoodsID"];
					tmpRows[0]["CreateID"] = row["CreateID"];
					tmpRows[0]["BranchID"] = row["BranchID"];
					tmpRows[0]["CreateTime"] = row["CreateTime"];
					tmpRows[0]["TimeStamp"] = row["TimeStamp"];
					tmpRows[0]["UpdateID"] = row["UpdateID"];
					tmpRows[0]["UpdateTime"] = row["UpdateTime"]; 
					tmpRows[0]["Memo"] = row["Memo"];
					if(cjobStatusID == "Disabled")
					{
						tmpRows[0]["BalanceStatusID"] = "Disabled";
						tmpRows[0]["AccountID"] = System.DBNull.Value;
					}
				}
				else if (row.RowState == DataRowState.Deleted)
				{
					row.RejectChanges();
					expenseRows = cjobBalanceData.Tables["CJobBalance"].Select("CJobBalanceID='" + row["CJobBalanceID"] + "'");
					if (expenseRows.Length > 0) expenseRows[0].Delete();
					row.Delete();
				}
			}
			bool result = false;
			using(CJobs cjobs = new CJobs())
			{
				using(CJobGoodss cjobGoodss = new CJobGoodss())
				{
					using(CJobBalances cjobBalances = new CJobBalances())
					{
						using (CJobLogs cjobLogs = new CJobLogs())
						{
							using (CJobJoinPages cjobJoinPages = new CJobJoinPages())
							{
								try
								{
									conn.Open();
									trans = conn.BeginTransaction();
									// New-job ID stamping here also covers join page rows.
									if (cjobData.Tables["CJob"].Rows[0].RowState == DataRowState.Added)
									{
										string branchID;
										branchID=GHelper.GetDBString(cjobData.Tables["CJob"].Rows[0]["BranchID"]);
										//设置ID
										string id = new IDConfig().NextID("CJobID", "", branchID);
										cjobData.Tables["CJob"].Rows[0]["CJobID"] = id;
										foreach (DataRow row in cjobGoodsData.Tables["CJobGoods"].Rows)
											if (row.RowState != DataRowState.Deleted)
												row["CJobID"] = id;
										foreach (DataRow row in cjobBalanceData.Tables["CJobBalance"].Rows)
											if (row.RowState != DataRowState.Deleted)
												row["CJobID"] = id;
										foreach (DataRow row in cjobJoinPageData.Tables["CJobJoinPage"].Rows)
											if (row.RowState != DataRowState.Deleted)
												row["CJobID"] = id;
										foreach (DataRow row in cjobLogData.Tables["CJobLog"].Rows)
											if (row.RowState != DataRowState.Deleted)
												row["CJobID"] = id;
									}

									// Join pages are written last, after logs; any false result
									// rolls back all five tables.
									result = cjobs.UpdateCJob(cjobData, trans, conn);
									result = result & cjobGoodss.UpdateCJobGoods(cjobGoodsData, trans, conn);
									result = result & cjobBalances.UpdateCJobBalance(cjobBalanceData, trans, conn);
									result = result & cjobLogs.UpdateCJobLog(cjobLogData, trans, conn);
									result = result & cjobJoinPages.UpdateCJobJoinPage(cjobJoinPageData, trans, conn);

									if (result)
									{
										cjobData.AcceptChanges();
										cjobGoodsData.AcceptChanges();
										cjobBalanceData.AcceptChanges();
										cjobBalanceInfoData.AcceptChanges();
										cjobLogData.AcceptChanges();
										cjobJoinPageData.AcceptChanges();
										trans.Commit();
									}
									else
									{
										trans.Rollback();
									}
								}
								catch (Exception e)
								{
									if (trans != null) trans.Rollback();
									result = false;
									throw e;
								}
								finally
								{
									if (trans != null) trans.Dispose();
									conn.Close();
									conn.Dispose();
								}
							}
						}
					}
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Saves only the job table through CJobs.UpdateCJob, without the shared connection and
		/// transaction used by the other overloads.
		/// </summary>
		public bool Update(DataSet cjobData)
		{
			ApplicationAssert.CheckCondition(cjobData != null, "jobData can't be null", ApplicationAssert.LineNumber);

			bool result;
			
			try
			{
				using (CJobs jobs = new CJobs())
				{
					result = jobs.UpdateCJob(cjobData);
				}
			}
			catch (Exception exception)
			{
				throw exception;
			}
			
			return result;
		}

		/// <summary>
		/// Returns a DataSet with five tables: CJob, CJobGoods, CJobBalanceInfo, CJobLog and
		/// CJobJoinPage. Each table is copied because a DataTable can belong to only one DataSet.
		/// For an unknown id the job table comes from an empty CJobData.
		/// </summary>
		public DataSet GetCJobInfoByCJobID(string id)
		{
			DataSet ds = new DataSet();

			DataSet temp = (new CJob()).GetCJobByCJobID(id);
			ds.Tables.Add(temp.Tables["CJob"].Copy());

			temp = (new CJobGoods()).GetCJobGoodsByCondition("WHERE CJobID='" + SqlQuote(id) + "'");
			ds.Tables.Add(temp.Tables["CJobGoods"].Copy());

			temp = (new CJobBalance()).GetCJobBalanceInfoByCJobID(id);
			ds.Tables.Add(temp.Tables["CJobBalanceInfo"].Copy());

			// Log rows are ordered by OperateTime.
			temp = (new CJobLog()).GetCJobLogByCondition("WHERE CJobID='" + SqlQuote(id) + "' ORDER BY OperateTime");
			ds.Tables.Add(temp.Tables["CJobLog"].Copy());

			temp = (new CJobJoinPage()).GetCJobJoinPageByCondition("WHERE CJobID='" + SqlQuote(id) + "'");
			ds.Tables.Add(temp.Tables["CJobJoinPage"].Copy());

			return ds;
		}
		
		/// <summary>
		/// Counts rows per ContainerSizeID and ignores other sizes. Example: 20', 20', 40HQ gives
		/// "2X20' 1X40HQ " with a trailing space; no matching rows give an empty string.
		/// </summary>
		public static String CJobGoodsToVolume(DataSet dsCJobGoods)
		{
			string result = string.Empty;
			int ct20 = 0;
			int ct40 = 0;
			int ct40hq = 0;
			string name;
			foreach(DataRow drCJobGoods in dsCJobGoods.Tables["CJobGoods"].Rows)
			{
				name=System.Convert.ToString(drCJobGoods["ContainerSizeID"]);
				if(name == "20'") ct20++;
				if(name == "40'") ct40++;
				if(name == "40HQ") ct40hq++;
			}
			if(ct20>0 || ct40>0 || ct40hq>0)
			{
				if(ct20>0) result = result + ct20.ToString() + "X20' ";
				if(ct40>0) result = result + ct40.ToString() + "X40' ";
				if(ct40hq>0) result = result + ct40hq.ToString() + "X40HQ ";
			}
			return result;

		}
		/// <summary>
		/// Emits one ContainerNum/size entry per row whose size is 20', 40' or 40HQ, in row order.
		/// Example: ABC1 with 40' gives "ABC1/40' ". Rows with other sizes add nothing.
		/// </summary>
		public static string CJobGoodsToContainerInfo(DataSet dsCJobGoods)
		{			
			string result = string.Empty;

			string no;
			string name;
			foreach (DataRow drCJobGoods in dsCJobGoods.Tables["CJobGoods"].Rows)
			{
				no = System.Convert.ToString(drCJobGoods["ContainerNum"]);
				name = System.Convert.ToString(drCJobGoods["ContainerSizeID"]);
								
				if (name == "20'") result = result + no + "/20' ";
				if (name == "40'") result = result + no + "/40' ";
				if (name == "40HQ") result = result + no + "/40HQ ";
			}

			return result;
		}

		/// <summary>
		/// Free-text job search along three routes: job columns, coagent names and container
		/// numbers. Each route's job query is ANDed with secuString, which is inserted as raw SQL
		/// text. Jobs already in the result are not added again.
		/// </summary>
		public DataSet QueryCJob(string queryFactor,string secuString)
		{
			string queryCondition;
			// Only quotes are doubled, so % and _ in queryFactor still act as LIKE wildcards.
			queryCondition = " LIKE '%" + SqlQuote(queryFactor) + "%'";
			string condition;
			condition = "CavNumber" + queryCondition;
			condition = condition + " OR CJobID" + queryCondition;
			condition = condition + " OR Memo" + queryCondition;
			condition = condition + " OR ShippingLine" + queryCondition;
			condition = condition + " OR SO" + queryCondition;
			condition = condition + " OR VesselName" + queryCondition;
			condition = condition + " OR Sequence" + queryCondition;
			condition = condition + " OR CustomBillNo"+queryCondition;

			condition = "WHERE (" + condition + ")";
			// An empty or null filter becomes the always-true 1=1 so the AND clause stays valid.
			if(secuString==null ||secuString=="")
				secuString="1=1";
			condition=condition+" AND "+secuString;
			

			DataSet ds = GetCJobByCondition(condition);
			if (ds == null) ds = new CJobData();

			string condition2 = "WHERE CoagentNameEN" + queryCondition;
			condition2 = condition2 + " OR CoagentNameCN" + queryCondition;
			condition2 = condition2 + " OR CoagentShort" + queryCondition;
			DataSet ds2 = (new Coagent()).GetCoagentByCondition(condition2); 

			// Second route: jobs whose CustomerID or CarrierID equals a coagent whose English,
			// Chinese or short name matches the term.
			foreach (DataRow dr in ds2.Tables["Coagent"].Rows)
			{
				string CoagentID=GHelper.GetDBString(dr["CoagentID"]);

				condition=" WHERE ({1}='{0}' OR {2}='{0}') AND {3}";
				condition=string.Format(condition,SqlQuote(CoagentID),"CustomerID","CarrierID",secuString);

				DataSet ds3=GetCJobByCondition(condition);
				foreach (DataRow row in ds3.Tables["CJob"].Rows)
				{
					string cjobid = GHelper.GetDBString(row["CJobID"]);
					DataRow [] rows = ds.Tables["CJob"].Select("CJobID='"+cjobid+"'");
					// Skips jobs already found, keeping one row per CJobID.
					if (rows.Length == 0) ds.Tables["CJob"].ImportRow(row);
				}
			}

			// Third route: jobs owning a goods row whose ContainerNum matches the term. The
			// duplicate check comes before the query, so only jobs not already present are loaded.
			condition2 = "WHERE ContainerNum" + queryCondition;
			DataSet ds4 = (new CJobGoods()).GetCJobGoodsByCondition(condition2); 

			foreach (DataRow dr in ds4.Tables["CJobGoods"].Rows)
			{
				string cjobid=GHelper.GetDBString(dr["CJobID"]);
				DataRow [] rows = ds.Tables["CJob"].Select("CJobID='"+cjobid+"'");
				if (rows.Length == 0)
				{
					condition=string.Format(" WHERE ({0}='{1}') AND {2}","CJobID",SqlQuote(cjobid),secuString);

					DataSet ds3=GetCJobByCondition(condition);
					foreach (DataRow row in ds3.Tables["CJob"].Rows)
						ds.Tables["CJob"].ImportRow(row);
				}
			}
			// Marks every collected row unchanged before the DataSet is returned.
			ds.AcceptChanges();
			return ds;
		}
	}
}
