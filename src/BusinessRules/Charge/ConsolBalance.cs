/*
 * Handles consolidated balance records. It hands out six-digit IDs from a sequence, loads and
 * saves rows, and runs two transactional operations that attach job balances to a consolidated
 * balance and create matching account rows. ConsolFeeDispart gives IDs to new job balance rows and
 * builds one account per job balance row. ConsolFeeMerge re-keys a single consolidated balance
 * row, links the selected job balances to it and builds accounts only for those without one. Each
 * operation saves everything over one shared connection and transaction. Two info readers add
 * account status, invoice number, fund and split state to each loaded row. The class has no
 * fields, so calls share no instance state.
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
	/// Summary description for ConsolBalance.
	/// </summary>
	public class ConsolBalance
	{
		/// <summary>
		/// Takes the next value of the "ConsolBalanceID" sequence and pads it with zeros to at
		/// least six digits, e.g. 42 becomes "000042"; a value of 1234567 keeps all seven digits.
		/// </summary>
		public string NextConsolBalanceID()
		{
			Seq seq = new Seq();
			long next = seq.GetNextValue("ConsolBalanceID");
			return next.ToString("000000");
		}

		/// <summary>
		/// Whatever the lookup finds, the caller gets a ConsolBalanceData: when the load returns
		/// null, an empty instance takes its place, and exceptions propagate to the caller.
		/// </summary>
		public ConsolBalanceData GetConsolBalanceByConsolBalanceID(string id)
		{
			ConsolBalanceData consolBalanceData;
			try
			{
				using (ConsolBalances consolBalances = new ConsolBalances())
				{
					consolBalanceData = consolBalances.LoadConsolBalanceByConsolBalanceID(id);
				}
				if( consolBalanceData == null ) consolBalanceData = new ConsolBalanceData();
			}
			catch (Exception e)
			{
				throw e;
			}
			return consolBalanceData;
		}
		
		/// <summary>
		/// The condition is raw SQL text passed unchanged to the data layer, so it must carry its
		/// own WHERE keyword, as QueryConsolBalance builds it.
		/// </summary>
		public ConsolBalanceData GetConsolBalanceByCondition(string condition)
		{
			ConsolBalanceData consolBalanceData;
			try
			{
				using (ConsolBalances consolBalances = new ConsolBalances())
				{
					consolBalanceData = consolBalances.LoadConsolBalanceByCondition(condition);
				}
				if( consolBalanceData == null ) consolBalanceData = new ConsolBalanceData();
			}
			catch (Exception e)
			{
				throw e;
			}
			return consolBalanceData;
		}

		/// <summary>
		/// Searches ID and memo for a substring. For queryFactor "ab" the condition is WHERE
		/// (ConsolBalanceID LIKE '%ab%' OR Memo LIKE '%ab%'). Single quotes are doubled, and a null
		/// factor gives '%%', which places no text restriction.
		/// </summary>
		public ConsolBalanceData QueryConsolBalance(string queryFactor, string secuString)
		{
			string sLike = " LIKE '%" + (queryFactor == null ? "" : queryFactor.Replace("'", "''")) + "%'"; 
			string sCondition = "ConsolBalanceID" + sLike;
			sCondition += " OR " + "Memo" + sLike;
			sCondition = "WHERE (" + sCondition + ")";
			// The security filter is ANDed outside the parentheses, so it restricts both LIKE
			// alternatives rather than only the memo one.
			if (secuString != null && secuString != "")
				sCondition += " AND " + secuString;
			ConsolBalanceData consolBalanceData = new ConsolBalance().GetConsolBalanceByCondition(sCondition);
			return consolBalanceData;
		}

		/// <summary>
		/// Saves inserts, edits and deletes in one data-layer call and returns its success flag.
		/// </summary>
		public bool Update(DataSet consolbalanceData)
		{
			ApplicationAssert.CheckCondition(consolbalanceData != null, "consolbalanceData can't be null", ApplicationAssert.LineNumber);

			// Only rows in the Added state get a fresh ID, so inserts carry a key while modified
			// or deleted rows keep their stored one.
			foreach (DataRow dataRow in consolbalanceData.Tables[ConsolBalanceData.CONSOLBALANCE_TABLE].Rows)
			{
				if (DataRowState.Added == dataRow.RowState)
					dataRow[ConsolBalanceData.CONSOLBALANCEID_FIELD] = this.NextConsolBalanceID();
			}
			
			bool result;
			try
			{
				using (ConsolBalances consolbalances = new ConsolBalances())
				{
					result = consolbalances.UpdateConsolBalance(consolbalanceData);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return result;
		}

		/// <summary>
		/// 根据委托费用分发作业费用
		/// </summary>
		public bool ConsolFeeDispart(DataSet jobBalanceData)
		{
			// For each job balance row, finds the ConsolID of the consolidated balance named in
			// its ConsolBalanceID and builds a new account row. Every row in the table gets an
			// account, whatever its state. The referenced consolidated balance must exist, because
			// Rows[0] on an empty result throws.
			ApplicationAssert.CheckCondition(jobBalanceData != null, "jobBalanceData can't be null", ApplicationAssert.LineNumber);

			DataSet accountData = new AccountData();
			foreach(DataRow row in jobBalanceData.Tables[JobBalanceData.JOBBALANCE_TABLE].Rows)
			{ 
				// Only new job balance rows get an ID here; existing rows keep theirs.
				if (DataRowState.Added == row.RowState)
					row[JobBalanceData.JOBBALANCEID_FIELD] = new JobBalance().NextJobBalanceID();

				string conBalanceID = GHelper.GetDBString(row["ConsolBalanceID"]);
				
				DataSet conBalanceData =  new ConsolBalance().GetConsolBalanceByConsolBalanceID(conBalanceID);
				string consolID = GHelper.GetDBString(conBalanceData.Tables["ConsolBalance"].Rows[0]["ConsolID"]);

				// The row is added to the account table first and filled afterwards; it is saved
				// as an Added row.
				DataRow account = accountData.Tables[AccountData.ACCOUNT_TABLE].NewRow();
				accountData.Tables["Account"].Rows.Add(account);
				account["AccountAmount"] = row["Amount"];
				account["AccountBranchID"] = row["BranchID"];
				// The same new account ID is written to the account and back onto the job balance
				// row, which is how the two records stay linked after saving.
				string accountID = new Account().NextAccountID();
				account["AccountID"] = accountID;
				row["AccountID"] = accountID;
				account["AccountMoneyTypeID"] = row["MoneyTypeID"];
				account["AccountStatusID"] = "Normal";
				account["BalanceDirectionID"] = row["BalanceDirectionID"];
				account["BranchID"] = row["BranchID"];
				account["BusiTypeID"] = "Cargo";
				account["CoagentID"] = row["CoagentID"];
				account["ConsolID"] = consolID;
				account["CreateTime"] = new SysParm().GetSysTime();
				account["Creator"] = row["CreateID"];
				account["InvoiceAmount"] = row["Amount"];
				
				string balanceDirectionID = GHelper.GetDBString(row["BalanceDirectionID"]);
				string branchID = GHelper.GetDBString(row["BranchID"]);
				string jobID = GHelper.GetDBString(row["JobID"]);
				// Only the exact value "Income" yields a DebitNo from NextDebitNO; any other
				// direction, including an empty one, yields a CreditNo from NextCreditNO.
				if (balanceDirectionID == "Income")
				{
					account["InvoiceTypeID"] = "DebitNo";
					account["InvoiceNo"] = new Account().NextDebitNO(branchID, jobID);
				}
				else
				{
					account["InvoiceTypeID"] = "CreditNo";
					account["InvoiceNo"] = new Account().NextCreditNO(branchID, jobID);
				}
				// New accounts start unsplit, without tax invoice or pay application, and marked
				// IsNotForSettle.
				account["IsDispart"] = false;
				account["IsTaxInvoice"] = false;
				account["IsPayApply"] = false;
				account["IsNotForSettle"] = true;
				account["JobID"] = jobID;
				// A generated account names itself as its source account.
				account["SourceAccountID"] = account["AccountID"];
			}
			// Both updates receive this one connection and transaction, so accounts and job
			// balances are committed or rolled back together.
			System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(DormeVanConfiguration.ConnectionString);
			System.Data.SqlClient.SqlTransaction trans = null;
			bool result;
			try
			{
				using (JobBalances jobbalances = new JobBalances())
				using (Accounts accounts =  new Accounts())
				{
					conn.Open();
					trans = conn.BeginTransaction();
					// The &= operator evaluates both updates even when the first returns false;
					// either false result then rolls back the whole transaction.
					result = accounts.UpdateAccount(accountData, trans, conn);
					result &= jobbalances.UpdateJobBalance(jobBalanceData, trans, conn);

					// Row states are reset only on full success, so after a rollback the datasets
					// still hold their Added and Modified rows.
					if (result)
					{
						accountData.AcceptChanges();
						jobBalanceData.AcceptChanges();
						trans.Commit();
					}
					else 
						trans.Rollback();
				}
			}
			catch (Exception e)
			{
				// On an exception the transaction is rolled back and the exception is rethrown to
				// the caller.
				if (trans != null)
					trans.Rollback();
				result = false;
				throw e;
			}
			finally
			{
				// Runs on every path, releasing the transaction if one was begun and closing the
				// connection.
				if (trans != null)
					trans.Dispose();
				conn.Close();
				conn.Dispose();
			}
			return result;
		}

		/// <summary>
		/// 合并费用,合并费用和综合拆分目前采用相同流程
		/// </summary>
		public bool ConsolFeeMerge(DataSet consolBalanceData, DataSet idData)
		{
			// Expects exactly one consolidated balance row, plus an ID list of the job balances to
			// attach to it.
			ApplicationAssert.CheckCondition(consolBalanceData != null, "consolBalanceData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(consolBalanceData.Tables[ConsolBalanceData.CONSOLBALANCE_TABLE].Rows.Count == 1, "consolBalanceData row count must be 1", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(idData != null, "idData can't be null", ApplicationAssert.LineNumber);

			//更新委托费用
			String consolBalanceID = NextConsolBalanceID();
			// Any ID already on the row is overwritten with a newly drawn one.
			consolBalanceData.Tables[ConsolBalanceData.CONSOLBALANCE_TABLE].Rows[0][ConsolBalanceData.CONSOLBALANCEID_FIELD] = consolBalanceID;

			//获取作业费用
			String strJobBalanceIDs = "";
			// Builds a quoted, comma-separated list with quotes doubled. For IDs A1 and B'2 it
			// gives 'A1','B''2'.
			foreach(DataRow row in idData.Tables[IDListData.ID_TABLE].Rows)
			{
				if (strJobBalanceIDs != "")
					strJobBalanceIDs += ",";
				strJobBalanceIDs = strJobBalanceIDs + "'" + GHelper.GetDBString(row[IDListData.ID_FIELD]).Replace("'", "''") + "'";
			}
			DataSet jobBalanceData = new JobBalanceData();
			// An empty ID list skips the query entirely. In that case no job balances are
			// relinked, no accounts are built, and only the consolidated balance row is saved.
			if (strJobBalanceIDs != "")
				jobBalanceData = new JobBalance().GetJobBalanceByCondition(" WHERE JobBalanceID IN(" + strJobBalanceIDs + ")");
			
			//调整作业费用、并生成应收应付
			string consolID = GHelper.GetDBString(consolBalanceData.Tables["ConsolBalance"].Rows[0]["ConsolID"]);
			DataSet accountData = new AccountData();
			foreach(DataRow jobBalance in jobBalanceData.Tables[JobBalanceData.JOBBALANCE_TABLE].Rows)
			{
				// Each fetched job balance is pointed at the new ID, replacing any earlier link it
				// had.
				jobBalance[JobBalanceData.CONSOLBALANCEID_FIELD] = consolBalanceID;
				
				// Job balances that already have an account keep it; only those with an empty
				// AccountID get a new one, built the same way as in ConsolFeeDispart.
				if (GHelper.GetDBString(jobBalance["AccountID"]) == "")	//未关联应收应付的作业费用，需生成应收应付
				{
					DataRow account = accountData.Tables[AccountData.ACCOUNT_TABLE].NewRow();
					accountData.Tables["Account"].Rows.Add(account);
					account["AccountAmount"] = jobBalance["Amount"];
					account["AccountBranchID"] = jobBalance["BranchID"];
					string accountID = new Account().NextAccountID();
					account["AccountID"] = accountID;
					jobBalance["AccountID"] = accountID;
					account["AccountMoneyTypeID"] = jobBalance["MoneyTypeID"];
					account["AccountStatusID"] = "Normal";
					account["BalanceDirectionID"] = jobBalance["BalanceDirectionID"];
					account["BranchID"] = jobBalance["BranchID"];
					account["BusiTypeID"] = "Cargo";
					account["CoagentID"] = jobBalance["CoagentID"];
					account["ConsolID"] = consolID;
					account["CreateTime"] = new SysParm().GetSysTime();
					account["Creator"] = jobBalance["CreateID"];
					account["InvoiceAmount"] = jobBalance["Amount"];
				
					string balanceDirectionID = GHelper.GetDBString(jobBalance["BalanceDirectionID"]);
					string branchID = GHelper.GetDBString(jobBalance["BranchID"]);
					string jobID = GHelper.GetDBString(jobBalance["JobID"]);
					if (balanceDirectionID == "Income")
					{
						account["InvoiceTypeID"] = "DebitNo";
						account["InvoiceNo"] = new Account().NextDebitNO(branchID, jobID);
					}
					else
					{
						account["InvoiceTypeID"] = "CreditNo";
						account["InvoiceNo"] = new Account().NextCreditNO(branchID, jobID);
					}
					account["IsDispart"] = false;
					account["IsTaxInvoice"] = false;
					account["IsPayApply"] = false;
					account["IsNotForSettle"] = true;
					account["JobID"] = jobID;
					account["SourceAccountID"] = account["AccountID"];
				}
			}
			
			//更新数据库
			System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(DormeVanConfiguration.ConnectionString);
			System.Data.SqlClient.SqlTransaction trans = null;
			bool result;
			try
			{
				using (ConsolBalances consolBalances = new ConsolBalances())
				using (JobBalances jobBalances =  new JobBalances())
				using (Accounts accounts =  new Accounts())
				{
					// All three updates share this transaction. As in ConsolFeeDispart, &= runs
					// every update even after a false result, and any false rolls back all three.
					conn.Open();
					trans = conn.BeginTransaction();
					//注意，需要先更新新生成的Account，再更新ConsolBalance，以确保添加的应收应付正常添加到数据库
					result = accounts.UpdateAccount(accountData, trans, conn);
					result &= consolBalances.UpdateConsolBalance(consolBalanceData, trans, conn);
					result &= jobBalances.UpdateJobBalance(jobBalanceData, trans, conn);

					if (result)
					{
						// Row states are reset only after all three saves succeed.
						consolBalanceData.AcceptChanges();
						jobBalanceData.AcceptChanges();
						accountData.AcceptChanges();
						trans.Commit();
					}
					else 
						trans.Rollback();
				}
			}
			catch (Exception e)
			{
				// The transaction is rolled back when one was begun, and the exception is
				// rethrown.
				if (trans != null)
					trans.Rollback();
				result = false;
				throw e;
			}
			finally
			{
				// Always releases the transaction and closes the connection.
				if (trans != null)
					trans.Dispose();
				conn.Close();
				conn.Dispose();
			}
			return result;
		}

		/// <summary>
		/// 获取委托费用，包括是否已结算及应收应付单号，是否已分发作业费用
		/// </summary>
		public DataSet GetConsolBalanceInfoByCondition(string condition)
		{
			// Unlike the plain loaders, this method has no catch and no null replacement for the
			// loaded data. The condition text goes to the data layer unchanged.
			ConsolBalanceData consolBalanceData;
			using (ConsolBalances consolBalances = new ConsolBalances())
			{
				consolBalanceData = consolBalances.LoadConsolBalanceByCondition(condition);
			}

			ConsolBalanceInfoData consolBalanceInfoData = new ConsolBalanceInfoData();
			foreach (DataRow row in consolBalanceData.Tables[ConsolBalanceData.CONSOLBALANCE_TABLE].Rows)
			{
				bool isSettled = false;
				bool isDispart = false;
				// These defaults remain when a row has no AccountID or its account is not found.
				// invoiceNum is therefore DBNull when no account was found, but "" when the
				// account exists and has no invoice number.
				object invoiceNum = DBNull.Value;
				object fundID = DBNull.Value;
				//获取费用的收付款信息
				object accountId = row[ConsolBalanceData.ACCOUNTID_FIELD];
				if (accountId != DBNull.Value)
				{
					// Only the first matching account view row is used.
					DataSet accountDataSet = new VAccount().GetVAccountByCondition(String.Format("WHERE AccountID='{0}'", accountId));
					if (accountDataSet.Tables[VAccountData.VACCOUNT_TABLE].Rows.Count > 0)
					{
						DataRow accountRow = accountDataSet.Tables[VAccountData.VACCOUNT_TABLE].Rows[0];
						invoiceNum = accountRow[VAccountData.INVOICENO_FIELD] == DBNull.Value ? "" : Convert.ToString(accountRow[VAccountData.INVOICENO_FIELD]);
						object tmpObj = accountRow[VAccountData.ACCOUNTSTATUSID_FIELD];
						// Settled means the account status is exactly "Settle"; any other status,
						// or none, leaves it false.
						if (tmpObj != DBNull.Value && tmpObj.ToString() == "Settle")
							isSettled = true;

						fundID =  accountRow[VAccountData.FUNDID_FIELD];
					}
				}

				//获取作业费用分配信息
				DataSet jobDataSet = new JobBalance().GetJobBalanceByCondition(string.Format(" WHERE {0}='{1}'", JobBalanceData.CONSOLBALANCEID_FIELD, row[ConsolBalanceData.CONSOLBALANCEID_FIELD]));
				if ( jobDataSet != null && jobDataSet.Tables[JobBalanceData.JOBBALANCE_TABLE].Rows.Count > 0)
					isDispart = true;				

				DataRow consolBalanceInfoRow = consolBalanceInfoData.Tables[ConsolBalanceInfoData.CONSOLBALANCEINFO_TABLE].NewRow();
				consolBalanceInfoData.Tables[ConsolBalanceInfoData.CONSOLBALANCEINFO_TABLE].Rows.Add(consolBalanceInfoRow);

				// The source row is indexed with the info table's field constants, so both tables
				// must use the same column names for these fields.
				consolBalanceInfoRow[ConsolBalanceInfoData.ACCOUNTID_FIELD] = row[ConsolBalanceInfoData.ACCOUNTID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.AMOUNT_FIELD] = row[ConsolBalanceInfoData.AMOUNT_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.BALANCEDIRECTIONID_FIELD] = row[ConsolBalanceInfoData.BALANCEDIRECTIONID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.CONSOLBALANCEID_FIELD] = row[ConsolBalanceInfoData.CONSOLBALANCEID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.BALANCESTATUSID_FIELD] = row[ConsolBalanceInfoData.BALANCESTATUSID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.COAGENTID_FIELD] = row[ConsolBalanceInfoData.COAGENTID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.CREATEID_FIELD] = row[ConsolBalanceInfoData.CREATEID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.CREATETIME_FIELD] = row[ConsolBalanceInfoData.CREATETIME_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.FEETYPEID_FIELD] = row[ConsolBalanceInfoData.FEETYPEID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.CONSOLID_FIELD] = row[ConsolBalanceInfoData.CONSOLID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.MEMO_FIELD] = row[ConsolBalanceInfoData.MEMO_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.MONEYTYPEID_FIELD] = row[ConsolBalanceInfoData.MONEYTYPEID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.BRANCHID_FIELD] = row[ConsolBalanceInfoData.BRANCHID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.UPDATEID_FIELD] = row[ConsolBalanceInfoData.UPDATEID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.UPDATETIME_FIELD] = row[ConsolBalanceInfoData.UPDATETIME_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.TIMESTAMP_FIELD] = row[ConsolBalanceInfoData.TIMESTAMP_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.UNITNUMBER_FIELD] = row[ConsolBalanceInfoData.UNITNUMBER_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.UNITPRICE_FIELD] = row[ConsolBalanceInfoData.UNITPRICE_FIELD];
				// The four derived values fill the info-only columns.
				consolBalanceInfoRow[ConsolBalanceInfoData.ISSETTLED_FIELD] = isSettled;
				consolBalanceInfoRow[ConsolBalanceInfoData.INVOICENUM_FIELD] = invoiceNum;
				consolBalanceInfoRow[ConsolBalanceInfoData.FUNDID_FIELD] = fundID;
				consolBalanceInfoRow[ConsolBalanceInfoData.ISDISPART_FIELD] = isDispart;
			}
			// Marks the built rows Unchanged, so callers see a read-only result rather than
			// pending inserts.
			consolBalanceInfoData.AcceptChanges();

			if( consolBalanceInfoData == null ) consolBalanceInfoData = new ConsolBalanceInfoData();
			return consolBalanceInfoData;
		}

		/// <summary>
		/// Does the same as GetConsolBalanceInfoByCondition, restricted to one ConsolID.
		/// </summary>
		public DataSet GetConsolBalanceInfoByConsolID(String consolID)
		{
			ConsolBalanceData consolBalanceData;
			using (ConsolBalances consolBalances = new ConsolBalances())
			{
				// Quotes in the ID are doubled, and a null ID becomes ConsolID=''.
				consolBalanceData = consolBalances.LoadConsolBalanceByCondition("WHERE ConsolID='" + (consolID == null ? "" : consolID.Replace("'", "''")) + "'");
			}

			ConsolBalanceInfoData consolBalanceInfoData = new ConsolBalanceInfoData();
			foreach (DataRow row in consolBalanceData.Tables[ConsolBalanceData.CONSOLBALANCE_TABLE].Rows)
			{
				bool isSettled = false;
				bool isDispart = false;
				object invoiceNum = DBNull.Value;
				object fundID = DBNull.Value;
				//获取费用的收付款信息
				object accountId = row[ConsolBalanceData.ACCOUNTID_FIELD];
				// As in the condition-based reader, an absent account leaves invoiceNum as DBNull,
				// while a found account with no invoice number gives "".
				if (accountId != DBNull.Value)
				{
					DataSet accountDataSet = new VAccount().GetVAccountByCondition(String.Format("WHERE AccountID='{0}'", accountId));
					if (accountDataSet.Tables[VAccountData.VACCOUNT_TABLE].Rows.Count > 0)
					{
						DataRow accountRow = accountDataSet.Tables[VAccountData.VACCOUNT_TABLE].Rows[0];
						invoiceNum = accountRow[VAccountData.INVOICENO_FIELD] == DBNull.Value ? "" : Convert.ToString(accountRow[VAccountData.INVOICENO_FIELD]);
						object tmpObj = accountRow[VAccountData.ACCOUNTSTATUSID_FIELD];
						if (tmpObj != DBNull.Value && tmpObj.ToString() == "Settle")
							isSettled = true;

						fundID =  accountRow[VAccountData.FUNDID_FIELD];
					}
				}

				//获取作业费用分配信息
				DataSet jobDataSet = new JobBalance().GetJobBalanceByCondition(string.Format(" WHERE {0}='{1}'", JobBalanceData.CONSOLBALANCEID_FIELD, row[ConsolBalanceData.CONSOLBALANCEID_FIELD]));
				if ( jobDataSet != null && jobDataSet.Tables[JobBalanceData.JOBBALANCE_TABLE].Rows.Count > 0)
					isDispart = true;				

				DataRow consolBalanceInfoRow = consolBalanceInfoData.Tables[ConsolBalanceInfoData.CONSOLBALANCEINFO_TABLE].NewRow();
				consolBalanceInfoData.Tables[ConsolBalanceInfoData.CONSOLBALANCEINFO_TABLE].Rows.Add(consolBalanceInfoRow);

				// The source row must share these column names with the info table.
				consolBalanceInfoRow[ConsolBalanceInfoData.ACCOUNTID_FIELD] = row[ConsolBalanceInfoData.ACCOUNTID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.AMOUNT_FIELD] = row[ConsolBalanceInfoData.AMOUNT_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.BALANCEDIRECTIONID_FIELD] = row[ConsolBalanceInfoData.BALANCEDIRECTIONID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.CONSOLBALANCEID_FIELD] = row[ConsolBalanceInfoData.CONSOLBALANCEID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.BALANCESTATUSID_FIELD] = row[ConsolBalanceInfoData.BALANCESTATUSID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.COAGENTID_FIELD] = row[ConsolBalanceInfoData.COAGENTID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.CREATEID_FIELD] = row[ConsolBalanceInfoData.CREATEID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.CREATETIME_FIELD] = row[ConsolBalanceInfoData.CREATETIME_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.FEETYPEID_FIELD] = row[ConsolBalanceInfoData.FEETYPEID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.CONSOLID_FIELD] = row[ConsolBalanceInfoData.CONSOLID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.MEMO_FIELD] = row[ConsolBalanceInfoData.MEMO_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.MONEYTYPEID_FIELD] = row[ConsolBalanceInfoData.MONEYTYPEID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.BRANCHID_FIELD] = row[ConsolBalanceInfoData.BRANCHID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.UPDATEID_FIELD] = row[ConsolBalanceInfoData.UPDATEID_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.UPDATETIME_FIELD] = row[ConsolBalanceInfoData.UPDATETIME_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.TIMESTAMP_FIELD] = row[ConsolBalanceInfoData.TIMESTAMP_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.UNITNUMBER_FIELD] = row[ConsolBalanceInfoData.UNITNUMBER_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.UNITPRICE_FIELD] = row[ConsolBalanceInfoData.UNITPRICE_FIELD];
				consolBalanceInfoRow[ConsolBalanceInfoData.ISSETTLED_FIELD] = isSettled;
				consolBalanceInfoRow[ConsolBalanceInfoData.INVOICENUM_FIELD] = invoiceNum;
				consolBalanceInfoRow[ConsolBalanceInfoData.FUNDID_FIELD] = fundID;
				consolBalanceInfoRow[ConsolBalanceInfoData.ISDISPART_FIELD] = isDispart;
			}
			// Rows are returned in the Unchanged state.
			consolBalanceInfoData.AcceptChanges();

			if( consolBalanceInfoData == null ) consolBalanceInfoData = new ConsolBalanceInfoData();
			return consolBalanceInfoData;
		}
	}
}
