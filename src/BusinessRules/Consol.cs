/*
 * Business rules for consols (records keyed by ConsolID) that read, search and save them through
 * the data-access classes. Reads wrap single loaders and swap a null result for an empty
 * ConsolData. The four-DataSet Update first copies ConsolBalanceInfo edits onto real ConsolBalance
 * rows, then, on one connection and transaction, gives a new consol its ID and writes consol,
 * jobs, balances and logs together. QueryConsol merges matches from several tables into one Consol
 * table without duplicates. Text placed inside SQL quotes goes through SqlEscape.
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
	public class Consol
	{
		/// <summary>
		/// Both ID helpers pass the key "ConsolID", an empty second argument and the branch to
		/// IDConfig; one calls NewID, the other NextID.
		/// </summary>
		public String NewConsolID(string branchID)
		{
			return (new IDConfig()).NewID("ConsolID", "", branchID);
		}
		public String NextConsolID(string branchID)
		{
			return (new IDConfig()).NextID("ConsolID", "", branchID);
		}
		/// <summary>
		/// Get a consol by consolId
		/// </summary>
		/// <param name="id">consolID</param>
		/// <returns>
		/// DataSet:ConsolData column
		/// </returns>
		public ConsolData GetConsolByConsolID(string id)
		{
			// The catch only rethrows; with "throw e" the stack trace restarts at this method.
			try
			{
				using(Consols _consol = new Consols())
				{
					ConsolData _consolData = _consol.LoadConsolByConsolID(id);
					// Callers never get null: a missing consol yields an empty ConsolData.
					if( null == _consolData )
						_consolData = new ConsolData();
					return _consolData;	
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}
		

		/// <summary>
		/// Get a consol by custom condition
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public ConsolData GetConsolByCondition(string condition)
		{
			try
			{
				using(Consols _consol = new Consols())
				{
					ConsolData _consolData = _consol.LoadConsolByCondition(condition);
					if( null == _consolData )
						_consolData = new ConsolData();
					return ( _consolData );
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Precondition: the Consol table holds at least one row, and only Rows[0] is read as the
		/// consol being saved; consolBalanceInfoData, consolLogData and jobData must also be
		/// non-null with their named tables.
		/// </summary>
		public Boolean Update(ref DataSet consolData,
			ref DataSet jobData,
			ref DataSet consolBalanceInfoData,
			ref DataSet consolLogData)
		{
			ApplicationAssert.CheckCondition(consolData != null,
				"consolData can't be null", ApplicationAssert.LineNumber);
			string consolStatus = consolData.Tables[ConsolData.TABLE_NAME].Rows[0]["ConsolStatusID"].ToString();
			SqlConnection _conn = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction _tran = null;
			#region 更新ConsolLog数据
			foreach (DataRow dr in consolLogData.Tables["ConsolLog"].Rows)
			{
				// New log rows get their key here, before the transaction opens.
				if (dr.RowState == DataRowState.Added)
					dr["ConsolLogID"] = new ConsolLog().NextConsolLogID();
				// For an existing consol, live log rows take its ConsolID; for a new one the ID is
				// filled in later, once it has been generated.
				if (consolData.Tables[ConsolData.TABLE_NAME].Rows[0].RowState != DataRowState.Added)
				{
                    if (dr.RowState != DataRowState.Deleted)
					   dr["ConsolID"] = consolData.Tables[ConsolData.TABLE_NAME].Rows[0]["ConsolID"];
				}				
			}
			#endregion

			
			#region 同步ConsolBalance与ConsolBalanceInfo


			// consolBalanceData用于批量更新ConsolBalance
			DataSet consolBalanceData;
			// A new consol has no stored balances, so it starts from an empty set; otherwise its
			// stored balances are loaded so Modified and Deleted info rows can find their matches.
			if (consolData.Tables[ConsolData.TABLE_NAME].Rows[0].RowState == DataRowState.Added)
				consolBalanceData = new ConsolBalanceData();
			else
				consolBalanceData = new ConsolBalance().GetConsolBalanceByCondition("WHERE ConsolID='" +
					SqlEscape(consolData.Tables["Consol"].Rows[0]["ConsolID"].ToString()) + "'");

			foreach (DataRow dr in consolBalanceInfoData.Tables["ConsolBalanceInfo"].Rows)
			{
				if (dr.RowState == DataRowState.Added)
				{
					DataRow drAdd = consolBalanceData.Tables["ConsolBalance"].NewRow();
					drAdd["BalanceDirectionID"] = dr["BalanceDirectionID"];
					drAdd["Amount"] = dr["Amount"];
					// The key is taken from the sequence now and copied back to the info row
					// below, so later edits of that info row can find this balance row.
					drAdd["ConsolBalanceID"]=new Seq().GetNextValue("ConsolBalanceID");
					// New balances take the consol's state: "Disabled" if the consol is disabled,
					// else "Normal".
					if(consolStatus == "Disabled")
                        drAdd["BalanceStatusID"] = "Disabled";
					else
						drAdd["BalanceStatusID"] = "Normal";
					drAdd["CoagentID"] = dr["CoagentID"];
					drAdd["FeeTypeID"] = dr["FeeTypeID"];
					drAdd["ConsolID"]=consolData.Tables["Consol"].Rows[0]["ConsolID"];
					drAdd["MoneyTypeID"]=dr["MoneyTypeID"];
					drAdd["BranchID"]=dr["BranchID"];
					drAdd["CreateID"]=dr["CreateID"];
					drAdd["CreateTime"]=dr["CreateTime"];
					drAdd["TimeStamp"]=dr["TimeStamp"];
					drAdd["UpdateID"]=dr["UpdateID"];
					drAdd["UpdateTime"]=dr["UpdateTime"];
					drAdd["Memo"]=dr["Memo"];
					drAdd["UnitNumber"]= dr["UnitNumber"];
					drAdd["UnitPrice"]= dr["UnitPrice"];
					consolBalanceData.Tables["ConsolBalance"].Rows.Add(drAdd);
					dr["ConsolBalanceID"] = drAdd["ConsolBalanceID"];
				}
                else if (dr.RowState == DataRowState.Modified)
				{
					// Expects one stored balance with this key; if none exists, indexing drA[0]
					// throws.
					DataRow[] drA = consolBalanceData.Tables["ConsolBalance"].Select("ConsolBalanceID='" +
						dr["ConsolBalanceID"] + "'");
					drA[0]["Amount"] = dr["Amount"];
					drA[0]["CoagentID"] = dr["CoagentID"];
					drA[0]["FeeTypeID"] = dr["FeeTypeID"];
					drA[0]["MoneyTypeID"] = dr["MoneyTypeID"];
					drA[0]["CreateID"] = dr["CreateID"];
					drA[0]["BranchID"] = dr["BranchID"];
					drA[0]["CreateTime"] = dr["CreateTime"];
					drA[0]["TimeStamp"] = dr["TimeStamp"];
					drA[0]["UpdateID"] = dr["UpdateID"];
					drA[0]["UpdateTime"] = dr["UpdateTime"];
					drA[0]["Memo"] = dr["Memo"];
					drA[0]["UnitNumber"]= dr["UnitNumber"];
					drA[0]["UnitPrice"]= dr["UnitPrice"];
					// Only a disabled consol changes status on edit, and its AccountID is cleared;
					// otherwise the stored status is kept.
					if(consolStatus == "Disabled")
					{
                        drA[0]["BalanceStatusID"] = "Disabled";
						drA[0]["AccountID"] = DBNull.Value;
					}
				}
				else if (dr.RowState == DataRowState.Deleted)
				{
					// A Deleted row's current values can't be read, so it is restored to read its
					// ConsolBalanceID, then deleted again after the matching balance row.
					dr.RejectChanges();
					DataRow[] drA = consolBalanceData.Tables["ConsolBalance"].Select("ConsolBalanceID='" +
						dr["ConsolBalanceID"] + "'");
                    drA[0].Delete();
					dr.Delete();
				}
			}
			#endregion

			bool returnValue = false;
			try
			{
				using(Consols _consol = new Consols())
				using(Jobs _job = new Jobs())
				using(ConsolBalances _consolFinance = new ConsolBalances())
				using(ConsolLogs _consolLog = new ConsolLogs())
				{
					_conn.Open();
					// All four updates share this transaction, so they are committed or rolled
					// back together.
					_tran = _conn.BeginTransaction();
					//新增主单时，将运单的ConsolID需要使用替换的主单ID
					if (consolData.Tables[ConsolData.TABLE_NAME].Rows[0].RowState == DataRowState.Added)
					{
						// A new consol gets its real ID from IDConfig for its branch, and the same
						// ID is copied to its balance and log rows.
						String branchId = GHelper.GetDBString(consolData.Tables[ConsolData.TABLE_NAME].Rows[0]["BranchID"]);
						string newConsolID = new IDConfig().NextID("ConsolID","", branchId);
						consolData.Tables[ConsolData.TABLE_NAME].Rows[0]["ConsolID"] = newConsolID;

						foreach (DataRow dr in consolBalanceData.Tables["ConsolBalance"].Rows)
						{
							if (dr.RowState != DataRowState.Deleted)
							    dr["ConsolID"] = newConsolID;
						}
						foreach (DataRow dr in consolLogData.Tables["ConsolLog"].Rows)
						{
							if (dr.RowState != DataRowState.Deleted)
							    dr["ConsolID"] = newConsolID;
						}

						// 分运单
						foreach (DataRow dr in jobData.Tables["Job"].Rows)
						{
							// Only jobs already linked to a consol (non-null ConsolID) are moved
							// to the new ID.
							if (dr.RowState != DataRowState.Deleted && dr["ConsolID"] != DBNull.Value)
							    dr["ConsolID"] = newConsolID;
						}
					}
					returnValue = _consol.UpdateConsol(consolData, _tran,_conn);
					// 相关的运单也应该更新
					returnValue &= _job.UpdateJob(jobData, _tran, _conn);
					returnValue &= _consolFinance.UpdateConsolBalance(consolBalanceData, _tran,_conn);
					returnValue &= _consolLog.UpdateConsolLog(consolLogData, _tran, _conn);
					if(returnValue)
					{
						// AcceptChanges runs only after all four updates succeed, so on failure
						// the callers' rows keep their pending states.
						consolData.AcceptChanges();
						jobData.AcceptChanges();
						consolBalanceData.AcceptChanges();
						consolBalanceInfoData.AcceptChanges();
						consolLogData.AcceptChanges();
						_tran.Commit();
					}
					else
						_tran.Rollback();
				}
			}
			catch (Exception exc)
			{
				// _tran stays null when Open or BeginTransaction fails, so there is nothing to
				// roll back.
				if (_tran != null)
					_tran.Rollback();
				returnValue = false;
				throw exc;
			}
			finally
			{
				// Runs on every path: the transaction is disposed and the connection closed.
				if (_tran != null)
					_tran.Dispose();
				_conn.Close();
				_conn.Dispose();
			}
			return returnValue;
		}
		public Boolean Update(DataSet consolData)
		{
			ApplicationAssert.CheckCondition(consolData != null,
				"consolData can't be null", ApplicationAssert.LineNumber);
			
			foreach(DataRow drConsol in consolData.Tables[ConsolData.TABLE_NAME].Rows)
			{
				// New rows get IDs from NextConsolID with the branch fixed as "SZ", whatever their
				// own BranchID.
				if(DataRowState.Added == drConsol.RowState)
					drConsol["ConsolID"] = NextConsolID("SZ");
			}
			
			try
			{
				using(Consols _consol = new Consols())
				{
					return _consol.UpdateConsol(consolData);
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// Builds one DataSet with a consol's tables: the consol, its jobs, files, balance info,
		/// job balance info, trucks, logs ordered by OperateTime, and VAccount rows.
		/// </summary>
		public DataSet GetConsolInfoByConsolID(string id)
		{
			DataSet returnData = new DataSet();
			DataSet tmpData = new Consol().GetConsolByConsolID(id);
			// Copy is needed because a DataTable can belong to only one DataSet; adding the loaded
			// table itself would throw.
			returnData.Tables.Add(tmpData.Tables["Consol"].Copy());
			
			string safeId = SqlEscape(id);
			tmpData = new Job().GetJobByCondition(" WHERE ConsolID='" + safeId + "'");
			returnData.Tables.Add(tmpData.Tables["Job"].Copy());
			
			tmpData = new ConsolFile().GetConsolFileByCondition("WHERE ConsolID='" + safeId + "'");
			returnData.Tables.Add(tmpData.Tables["ConsolFile"].Copy());
			
            tmpData = new ConsolBalance().GetConsolBalanceInfoByConsolID(id);
			returnData.Tables.Add(tmpData.Tables["ConsolBalanceInfo"].Copy());
			
			// Job balances are found through a subquery over the jobs whose ConsolID is this one.
			tmpData = new JobBalance().GetJobBalanceInfoByCondition(" WHERE JobID IN( SELECT JobID FROM Job WHERE ConsolID='" + safeId + "')");
			returnData.Tables.Add(tmpData.Tables["JobBalanceInfo"].Copy());

			tmpData = new ConsolTruck().GetConsolTruckByCondition("WHERE ConsolID='" + safeId + "'");
            returnData.Tables.Add(tmpData.Tables["ConsolTruck"].Copy());

			// 得到主运单日志
			tmpData = new ConsolLog().GetConsolLogByCondition("WHERE ConsolID='" + safeId + "' ORDER BY OperateTime");
			returnData.Tables.Add(tmpData.Tables["ConsolLog"].Copy());

			// 核销结算信息
			tmpData = new VAccount().GetVAccountByCondition("WHERE ConsolID='" + safeId + "'");
			returnData.Tables.Add(tmpData.Tables["VAccount"].Copy());
			return returnData;
		}
		/// <summary>
		/// Searches free text over consol fields, coagent names, port names and FileNo, and merges
		/// the hits into one Consol table.
		/// </summary>
		public DataSet QueryConsol(string queryFactor, string secuString)
		{
			// For "ab'c" this gives " LIKE '%ab''c%'", used for every matched column.
			string likeFactor = " LIKE '%" + SqlEscape(queryFactor) + "%'";
			string whereClause = "ConsolID" + likeFactor;
			whereClause= whereClause +" OR ComDescribe" + likeFactor;
			whereClause= whereClause +" OR CustomsCompany" + likeFactor;
			whereClause= whereClause +" OR FinalDestination"+likeFactor;
			whereClause= whereClause +" OR MasterBLNo"+likeFactor;
			whereClause= whereClause +" OR HouseBLNo"+likeFactor;
			whereClause= whereClause +" OR Memo" + likeFactor;
			whereClause= whereClause +" OR ShippingLine"+likeFactor;
			whereClause= whereClause +" OR ShippingMark"+likeFactor;
			whereClause= whereClause +" OR SO"+likeFactor;
			whereClause= whereClause +" OR VesselName"+likeFactor;
			whereClause= whereClause +" OR ReferenceNo"+likeFactor;
			whereClause= whereClause +" OR ContainerNum"+ likeFactor;
			whereClause = "WHERE ("+whereClause+")";
			
			// An empty filter becomes "1=1", so the " AND " that follows is still valid SQL.
			if (secuString == null || secuString == "") secuString = "1=1";
			whereClause = whereClause + " AND " + secuString;

			// 由主单号等字段得到空运单
			DataSet _consolResultSet= GetConsolByCondition(whereClause);
			if (null == _consolResultSet) 
				_consolResultSet = new ConsolData();

            // 由客户匹配情况得到所有的主单
			whereClause = "WHERE CoagentNameEN"+likeFactor;
			whereClause = whereClause+" OR CoagentNameCN"+likeFactor;
			whereClause = whereClause+" OR CoagentShort"+likeFactor;
			DataSet _coagentResultSet = new Coagent().GetCoagentByCondition(whereClause);
			foreach(DataRow dr in _coagentResultSet.Tables["Coagent"].Rows)
			{
				string _coagentID = SqlEscape(GHelper.GetDBString(dr["CoagentID"]));
				// A consol matches a coagent if that coagent fills any of its four party columns,
				// still limited by secuString.
				whereClause = " WHERE ("+"AgentID"+"='"+_coagentID+"' OR " 
					+ "CargoID"+"='"+_coagentID+"' OR " 
					+ "CarrierID"+"='"+_coagentID+"' OR " 
					+ "CustomsBrokerID"+"='"+_coagentID+"')"
					+ " AND "+secuString;
				DataSet _tmpData = GetConsolByCondition(whereClause);
				foreach(DataRow drTmp in _tmpData.Tables["Consol"].Rows)
				{
					string _tmpConsolID = GHelper.GetDBString(drTmp["ConsolID"]);
					// A consol is added only if its ConsolID is not yet in the result, so one
					// found through several routes appears once.
					DataRow[] drExists = _consolResultSet.Tables["Consol"].Select("ConsolID='"+SqlEscape(_tmpConsolID)+"'");
					
					// 去掉了相同的主单
					if (drExists.Length == 0)
						_consolResultSet.Tables["Consol"].ImportRow(drTmp);
				}
			}
			// 由起始港口匹配情况得到所有的主单
			whereClause = "WHERE PortName"+likeFactor;
			DataSet _portResultSet = new Port().GetPortByCondition(whereClause);
			foreach(DataRow dr in _portResultSet.Tables["Port"].Rows)
			{
				string _portID = SqlEscape(GHelper.GetDBString(dr["PortID"]));
				// Builds, for example, " WHERE (POD='X' OR POL='X') AND 1=1": a consol matches if
				// the port is at either end.
				whereClause = String.Format(" WHERE ({1}='{0}' OR {2}='{0}') AND {3}", _portID, "POD", "POL", secuString);
				DataSet _tmpData = GetConsolByCondition(whereClause);
				foreach(DataRow drTmp in _tmpData.Tables["Consol"].Rows)
				{
					string _tmpConsolID = GHelper.GetDBString(drTmp["ConsolID"]);
					DataRow[] drExists = _consolResultSet.Tables["Consol"].Select("ConsolID='"+SqlEscape(_tmpConsolID)+"'");
					if(drExists.Length == 0)
						_consolResultSet.Tables["Consol"].ImportRow(drTmp);
				}
			}
			
			// 由FileNO查询匹配情况得到空运单
			whereClause = "WHERE FileNo"+likeFactor;
			DataSet _fileResultSet = new ConsolFile().GetConsolFileByCondition(whereClause);
			foreach(DataRow dr in _fileResultSet.Tables["ConsolFile"].Rows)
			{
				string _consolID = SqlEscape(GHelper.GetDBString(dr["ConsolID"]));
				// Consols already in the result are not loaded again; others are loaded through
				// secuString, so a FileNo hit can't add a filtered-out consol.
				DataRow[] drExists = _consolResultSet.Tables["Consol"].Select("ConsolID='"+_consolID+"'");
				if(drExists.Length == 0)
				{
					whereClause = String.Format(" WHERE ({0}='{1}') AND {2}", "ConsolID", _consolID, secuString);
					DataSet consolTemp = GetConsolByCondition(whereClause);
					foreach(DataRow drTemp in consolTemp.Tables["Consol"].Rows)
						_consolResultSet.Tables["Consol"].ImportRow(drTemp);
				}
			}
			// Rows imported from other tables can still be marked as pending changes;
			// AcceptChanges marks them all unchanged.
			_consolResultSet.AcceptChanges();
			return _consolResultSet;		
		}

		/// <summary>
		/// Doubles each single quote so a value can sit inside a '...' SQL literal, e.g. a'b
		/// becomes a''b; null is returned as is.
		/// </summary>
		private static string SqlEscape(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}
}
