/*
 * Builds account (bill) records and saves them together with the balance rows they group:
 * JobBalance, ConsolBalance, CJobBalance and FTJobBalance. Reads go through an Accounts data
 * object inside a using block, with filters passed as SQL text that starts with WHERE. The save
 * methods share one pattern: load or build the linked balance rows, give Added accounts fresh IDs
 * from the sequence plus credit or debit note numbers, and stamp the account ID onto the balance
 * rows. Both data sets are then written on one SqlConnection inside one SqlTransaction, committed
 * only when both updates return true, and followed by AcceptChanges.
 */
using System;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using DormeVan.DataAccess;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.SystemFrameworks;

namespace DormeVan.BusinessRules
{
	/// <summary>
	/// Holds no fields, so every method stands alone. Each call creates its own data objects,
	/// sequence helpers and connections.
	/// </summary>
	public class Account
	{
		/// <summary>
		/// Reads the current "AccountID" sequence value and adds one without advancing the
		/// sequence, so it previews the next ID rather than reserving it. For example, a current
		/// value of 41 gives "A000042". The "000000" format pads but never truncates, so 1234567
		/// gives "A1234567".
		/// </summary>
		public string NewAccountID()
		{
			Seq seq = new Seq();
			int id = seq.GetCurValue("AccountID");
			id++;
			return "A" + id.ToString("000000");
		}

		/// <summary>
		/// Advances the "AccountID" sequence and formats the result the same way; 42 becomes
		/// "A000042". Every save path here calls this to number Added account rows, so each call
		/// uses up one sequence value.
		/// </summary>
		public string NextAccountID()
		{
			Seq seq = new Seq();
			int id = seq.GetNextValue("AccountID");
			return "A" + id.ToString("000000");
		}

		/// <summary>
		/// Passes the key "CreditNo" to IDConfig with jobID before branchID, the reverse of this
		/// method's own parameter order.
		/// </summary>
		public string NewCreditNO(string branchID, string jobID)
		{
			return new IDConfig().NewID("CreditNo", jobID, branchID);
		}

		/// <summary>
		/// The save paths call this when an Added account has InvoiceTypeID "CreditNo" or when its
		/// net direction is Payout. Arguments go to IDConfig in the order jobID, then branchID.
		/// </summary>
		public string NextCreditNO(string branchID, string jobID)
		{
			return new IDConfig().NextID("CreditNo", jobID, branchID);
		}

		/// <summary>
		/// Same as NewCreditNO, but with the key "DebitNo".
		/// </summary>
		public string NewDebitNO(string branchID, string jobID)
		{
			return new IDConfig().NewID("DebitNo", jobID, branchID);
		}

		/// <summary>
		/// The save paths call this when an Added account has InvoiceTypeID "DebitNo" or when its
		/// net direction is Income.
		/// </summary>
		public string NextDebitNO(string branchID, string jobID)
		{
			return new IDConfig().NextID("DebitNo", jobID, branchID);
		}

		/// <summary>
		/// Doubles every single quote so the value can sit inside a quoted SQL literal; for
		/// example, O'Neil becomes O''Neil. A null value is returned as null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

        #region 读取

		/// <summary>
		/// 获取账户信息
		/// </summary>
		/// <param name="id">账户ID</param>
		/// <returns></returns>
		public DataSet GetAccountByAccountID(string id)
		{
            DataSet dataSet;
			try
			{
                using (Accounts db = new Accounts())
				{
					dataSet = db.LoadAccountByAccountID(id);
				}
				// Callers such as DisableAccount and SaveAccountPayApplyPermit index
				// Tables["Account"] straight away. A null load is therefore replaced with an empty
				// AccountData, which gives those callers zero rows instead of a null reference.
				if (dataSet == null)
					dataSet = new AccountData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
			return dataSet;
		}


		/// <summary>
		/// 按条件获取账户信息
		/// </summary>
		/// <param name="condition">条件，如" WHERE ..."</param>
		/// <returns></returns>
		public AccountData GetAccountByCondition(string condition)
		{
            AccountData dataSet;
			try
			{
                using (Accounts db = new Accounts())
				{
					// The condition is appended as given, so the caller must supply the leading
					// WHERE and any quoting of values.
					dataSet = db.LoadAccountByCondition(condition);
				}
				if (dataSet == null)
					dataSet = new AccountData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
			return dataSet;
		}

        /// <summary>
        /// 按条件获取账户资金信息AccountFundInfoData
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public AccountFundInfoData GetAccountFundInfoByCondition(string condition)
        {
            // Builds one flat AccountFundInfo row for each account that matches the condition.
            // Each row combines the account's own columns, a comma-joined list of its tax invoice
            // numbers, and the first fund row found for it. Every account costs two more queries:
            // one for tax invoices and one for funds.
            AccountFundInfoData dataSet = new AccountFundInfoData();

            try
            {
                using (Accounts accounts = new Accounts())
                {
                    DataSet ds = accounts.LoadAccountByCondition(condition);
                    foreach (DataRow drA in ds.Tables["Account"].Rows)
                    {
                        // The row is added to the table before its columns are filled. The values
                        // assigned afterwards still land in that table row.
                        DataRow drAIF = dataSet.Tables["AccountFundInfo"].NewRow();
                        dataSet.Tables["AccountFundInfo"].Rows.Add(drAIF);

                        #region Account
                        drAIF["AccountAmount"] = drA["AccountAmount"];
                        drAIF["AccountBranchID"] = drA["AccountBranchID"];
                        drAIF["AccountID"] = drA["AccountID"];
                        drAIF["AccountMoneyTypeID"] = drA["AccountMoneyTypeID"];
                        drAIF["AccountStatusID"] = drA["AccountStatusID"];
                        drAIF["BalanceDirectionID"] = drA["BalanceDirectionID"];
                        drAIF["BranchID"] = drA["BranchID"];
                        drAIF["CoagentID"] = drA["CoagentID"];
                        drAIF["CreateTime"] = drA["CreateTime"];
                        drAIF["Creator"] = drA["Creator"];
                        drAIF["InvoiceAmount"] = drA["InvoiceAmount"];
                        drAIF["InvoiceHeader"] = drA["InvoiceHeader"];
                        drAIF["InvoiceNo"] = drA["InvoiceNo"];
                        drAIF["InvoiceTypeID"] = drA["InvoiceTypeID"];
                        drAIF["JobID"] = drA["JobID"];
                        drAIF["Memo"] = drA["Memo"];
                        drAIF["SourceAccountID"] = drA["SourceAccountID"];
                        drAIF["OtherNo"] = drA["OtherNo"];
                        drAIF["TimeStamp"] = drA["TimeStamp"];
                        #endregion

                        #region TaxInvoice TaxInvoiceNo
                        // The tax invoice filter expands to " WHERE TaxInvoiceID IN (SELECT
                        // TaxInvoiceID FROM TaxInvoiceAccount WHERE AccountID='A000042')". It
                        // selects the invoices linked to this account through the
                        // TaxInvoiceAccount table.
                        string accID = GHelper.GetDBString(drA["AccountID"]);
                        TaxInvoice taxInvoice = new TaxInvoice();
                        DataSet taxInvoiceDs = taxInvoice.GetTaxInvoiceByCondition(
                            string.Format(" WHERE {0} IN (SELECT {0} FROM {1} WHERE {2}='{3}')",
                            "TaxInvoiceID",
                            "TaxInvoiceAccount",
                            "AccountID", accID));
                        // Joins the numbers with commas and no separator before the first one.
                        // Invoices "T1" and "T2" give "T1,T2", and no invoices gives an empty
                        // string.
                        string taxInvoiceNo = "";
                        foreach (DataRow r in taxInvoiceDs.Tables["TaxInvoice"].Rows)
                        {
                            if (taxInvoiceNo != "")
                                taxInvoiceNo += ",";
                            taxInvoiceNo += GHelper.GetDBString(r["TaxInvoiceNo"]);
                        }
                        drAIF["TaxInvoiceNo"] = taxInvoiceNo;
                        #endregion

                        #region Fund FundAmount
                        using (AccountFunds funds = new AccountFunds())
                        {
                            // Only the first AccountFund row is used. When none exists,
                            // FundAmount, FundID and FundMoneyTypeID keep whatever the new row
                            // held by default.
                            DataSet accountFundDS = funds.LoadAccountFundByCondition(" WHERE AccountID='" + accID + "'");
                            if (accountFundDS.Tables["AccountFund"].Rows.Count > 0)
                            {
                                DataRow fundDR = accountFundDS.Tables["AccountFund"].Rows[0];
                                drAIF["FundAmount"] = fundDR["FundAmount"];
                                drAIF["FundID"] = fundDR["FundID"];
                                drAIF["FundMoneyTypeID"] = fundDR["FundMoneyTypeID"];
                            }
                        }
                        #endregion

                    }
                    if (dataSet == null)
                        dataSet = new AccountFundInfoData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Marks every built row as Unchanged, so the result reads as loaded data rather than
            // as pending inserts.
            dataSet.AcceptChanges();
            return dataSet;
        }
        /// <summary>
        /// 依各参数读取账户资料，结果将以AccountData返回
        /// </summary>
        /// <param name="queryFactor">查询因子</param>
        /// <param name="secuString">权限字串</param>
        /// <returns></returns>
        public DataSet QueryAccount(string queryFactor, string secuString)
        {
            // Wraps the search text in a contains-pattern after doubling its quotes; "AB" becomes
            // " LIKE '%AB%'". Percent signs and underscores typed by the user still act as LIKE
            // wildcards.
            string lik = " LIKE '%" + EscapeSql(queryFactor) + "%'";

            string condition = "AccountID" + lik;
            condition += " OR JobID" + lik;
            condition += " OR Memo" + lik;

            // Produces " WHERE (AccountID LIKE ... OR JobID LIKE ... OR Memo LIKE ...)". The
            // parentheses keep the three OR terms together before the security string is ANDed on.
            condition = " WHERE (" + condition + ")";

            // An empty or null security string becomes "1=1", so the AND clause stays valid and
            // filters nothing.
            if (secuString == null || secuString == "")
                secuString = "1=1";

            condition = condition + " AND " + secuString;

            DataSet dataSet = GetAccountByCondition(condition);

            if (dataSet == null)
                dataSet = new AccountData();

            // Second pass: finds coagents whose CoagentShort matches the same pattern. Each such
            // coagent's accounts are then fetched under the same security string.
            condition = "WHERE CoagentShort" + lik;

            DataSet coagentDataSet = new Coagent().GetCoagentByCondition(condition);

            foreach (DataRow dr in coagentDataSet.Tables["Coagent"].Rows)
            {
                condition = string.Format(" WHERE ({0}='{1}') AND {2}", "CoagentID", GHelper.GetDBString(dr["CoagentID"]), secuString);
                DataSet customerds = GetAccountByCondition(condition);
                foreach (DataRow dr1 in customerds.Tables["Account"].Rows)
                {
                    string aid = GHelper.GetDBString(dr1["AccountID"]);
                    // Skips accounts the first pass already found, by looking up AccountID in the
                    // in-memory table. An account that matches both passes therefore appears only
                    // once.
                    DataRow[] rs = dataSet.Tables["Account"].Select("AccountID='" + aid + "'");
                    if (rs.Length == 0)
                        dataSet.Tables["Account"].ImportRow(dr1);
                }
            }

            // Imported rows keep their Unchanged state. AcceptChanges settles anything else, so
            // the caller sees plain loaded data.
            dataSet.AcceptChanges();

            return dataSet;
        }
		#endregion
		#region 作废
		/// <summary>
		/// 作废账户
		/// </summary>
		/// <param name="accountID">账户ID</param>
		/// <returns></returns>
		public bool DisableAccount(string accountID)
		{
			// An unknown ID gives zero rows and falls through to return false without touching the
			// database.
			DataSet accountData = GetAccountByAccountID(accountID);

			if (accountData.Tables["Account"].Rows.Count > 0)
			{
				//账户改为作废
				accountData.Tables["Account"].Rows[0]["AccountStatusID"] = "Disabled";

				//业务账清空账户ID
				DataSet jobBalanceData = new JobBalance().GetJobBalanceByCondition(string.Format(" WHERE {0}='{1}'", "AccountID", EscapeSql(accountID)));

				// Detaches every job balance row that points at this account by setting its
				// AccountID to DBNull.
				foreach (DataRow dr in jobBalanceData.Tables["JobBalance"].Rows)
					dr["AccountID"] = DBNull.Value;

				// One connection and one transaction carry both updates. The status change and the
				// detached balances therefore commit or roll back together.
				SqlConnection MyConnection = new SqlConnection(DormeVanConfiguration.ConnectionString);
				SqlTransaction myTrans = null;
				bool updated = false;
				try
				{
                    using (Accounts accounts = new Accounts())
                    {
                        using (JobBalances jobBalances = new JobBalances())
                        {
                            MyConnection.Open();
                            myTrans = MyConnection.BeginTransaction();
                            updated = accounts.UpdateAccount(accountData, myTrans, MyConnection);
                            // The compound &= always runs the job balance update, even when the
                            // account update has already returned false. The flag stays true only
                            // if both updates succeed.
                            updated &= jobBalances.UpdateJobBalance(jobBalanceData, myTrans, MyConnection);
                            if (updated)
                            {
                                myTrans.Commit();
                                MyConnection.Close();
                                // Pending changes are accepted only after the commit. If the
                                // commit throws, the catch returns false and the rows keep their
                                // Modified state.
                                accountData.AcceptChanges();
                                jobBalanceData.AcceptChanges();
                                return true;
                            }
                        }
                    }
				}
				catch 
				{
					// Any exception from open, update or commit rolls back if a transaction was
					// started. The finally block still runs after this return.
					if (myTrans != null)
						myTrans.Rollback();
					return false;
				}
				finally
				{
					if (myTrans != null)
						myTrans.Dispose();
					MyConnection.Close();
					MyConnection.Dispose();
				}
			}
			// Also reached when either update returned false inside the try. In that case the
			// transaction is never committed, and the finally block disposes it, which rolls it
			// back.
			return false;
		}
		#endregion
		#region 保存
		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="accountData"></param>
		/// <returns>是否保存成功</returns>
		public bool Update(DataSet accountData)
		{
            // Saves through Accounts without an explicit transaction. The result is whatever
            // UpdateAccount reports.
            ApplicationAssert.CheckCondition(accountData != null, "accountData can't be null", ApplicationAssert.LineNumber);

            bool updated;
			try
			{
                using (Accounts ds = new Accounts())
				{
					updated = ds.UpdateAccount(accountData);
				}
			}
			catch(System.Exception ex)
			{
				throw ex;
			}
			return updated;
		}

		/// <summary>
		/// 保存一票账款
		/// </summary>
		/// <param name="accountData">账款Data</param>
		/// <param name="idData">应收应付的ID Data</param>
		/// <returns></returns>
		public bool Update(ref DataSet accountData, DataSet idData)
		{
            ApplicationAssert.CheckCondition(accountData != null, "accountData can't be null", ApplicationAssert.LineNumber);
            // Exactly one Account row is required because the rest of the method treats Rows[0] as
            // the single account being saved.
            ApplicationAssert.CheckCondition(accountData.Tables["Account"].Rows.Count == 1, "accountData row count must be 1", ApplicationAssert.LineNumber);

			//ID - JobBalance
			DataSet jobBalanceData = new JobBalanceData();
			// Loads each JobBalance named in idData's "ID" table. An ID that does not give exactly
			// one row is skipped silently. Copying by ItemArray adds the rows as new (Added) rows
			// in jobBalanceData.
			foreach(DataRow dr in idData.Tables["ID"].Rows)
			{
				string id = GHelper.GetDBString(dr["ID"]);
				DataSet ds = new JobBalance().GetJobBalanceByJobBalanceID(id);
				if(ds.Tables["JobBalance"].Rows.Count==1)
					jobBalanceData.Tables["JobBalance"].Rows.Add(ds.Tables["JobBalance"].Rows[0].ItemArray);
			}
			// Turns the copied rows into Unchanged rows. Later edits to AccountID then become
			// updates rather than inserts.
			jobBalanceData.AcceptChanges();

			//Update---------------------------------------------------------------------------------

			SqlConnection MyConnection = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction myTrans = null;
			DataRow drAccount = accountData.Tables["Account"].Rows[0];

			//新增
			if(DataRowState.Added==drAccount.RowState)
			{
				// A new account gets the next sequence ID, and its SourceAccountID is set equal to
				// its own ID.
				drAccount["AccountID"] = NextAccountID();
				drAccount["SourceAccountID"] = drAccount["AccountID"];

				//生成新编号
				string strType = System.Convert.ToString(drAccount["InvoiceTypeID"]);
				if(strType == "CreditNo")
				{
					// Takes the branch code from characters five and six of the InvoiceNo already
					// in the row; "ABCDEF0001" gives "EF". A value shorter than six characters
					// makes Substring throw.
					string branchID = System.Convert.ToString(drAccount["InvoiceNo"]).Substring(4,2);
					string jobID = System.Convert.ToString(drAccount["JobID"]);
					drAccount["InvoiceNo"] = NextCreditNO(branchID,jobID);
				}
				if(strType == "DebitNo")
				{
					string branchID = System.Convert.ToString(drAccount["InvoiceNo"]).Substring(4,2);
					string jobID = System.Convert.ToString(drAccount["JobID"]);
					drAccount["InvoiceNo"] = NextDebitNO(branchID,jobID);
				}

				// Deleted rows are skipped because reading or writing a deleted row's fields
				// throws.
				foreach(DataRow j in jobBalanceData.Tables["JobBalance"].Rows)
				{
					if(j.RowState==DataRowState.Deleted)
						continue;

					j["AccountID"] = drAccount["AccountID"];
				}
			}

			//修改
			if(DataRowState.Modified==drAccount.RowState)
			{
				string accountStatusID = System.Convert.ToString(drAccount["AccountStatusID"]);
				if(accountStatusID == "Normal")
					jobBalanceData.AcceptChanges();
				if(accountStatusID == "Disabled")
				{
					//清空账户ID
					foreach(DataRow jobBalanceDR in jobBalanceData.Tables["JobBalance"].Rows)
						jobBalanceDR["AccountID"] = DBNull.Value;

				}
			}
			using (Accounts accounts = new Accounts())
			{
				using (JobBalances jobBalances = new JobBalances())
				{
					bool updatedA = false;
					bool updatedJB = false;
					try
					{
						MyConnection.Open();
						myTrans = MyConnection.BeginTransaction();
						// Both writes share the transaction. The commit happens only when both
						// return true; otherwise the transaction is rolled back here and the
						// method returns false.
						updatedA = accounts.UpdateAccount(accountData, myTrans, MyConnection);
						updatedJB = jobBalances.UpdateJobBalance(jobBalanceData, myTrans, MyConnection);
						if (updatedA)
						{
							if (updatedJB)
							{
								myTrans.Commit();
								// Changes are accepted only after the commit. On any failure the
								// caller's rows keep their pending states, although an Added row
								// keeps the new AccountID and InvoiceNo assigned above.
								accountData.AcceptChanges();
								jobBalanceData.AcceptChanges();
								return true;
							}
						}
						myTrans.Rollback();
						return false;
					}
					catch
					{
						if (myTrans != null)
							myTrans.Rollback();
						return false;
					}
					finally
					{
						if (myTrans != null)
							myTrans.Dispose();
						MyConnection.Close();
						MyConnection.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// 保存整合账款
		/// </summary>
		/// <param name="accountData">账款Data</param>
		/// <param name="idData">应收应付CJobBalance 的ID Data</param>
		/// <returns></returns>
		public bool SaveAccountConsol(ref DataSet accountData, DataSet idData)
		{
			ApplicationAssert.CheckCondition(accountData!=null, "accountData can't be null", ApplicationAssert.LineNumber);
			// Mirrors Update(ref DataSet, DataSet), but links ConsolBalance rows and numbers notes
			// from the account's ConsolID instead of JobID.
			ApplicationAssert.CheckCondition(accountData.Tables["Account"].Rows.Count == 1, "accountData row count must be 1", ApplicationAssert.LineNumber);

			//ID - ConsolBalance
			DataSet consolBalanceData = new ConsolBalanceData();
			foreach(DataRow dr in idData.Tables["ID"].Rows)
			{
				string id = GHelper.GetDBString(dr["ID"]);
				DataSet ds = new ConsolBalance().GetConsolBalanceByConsolBalanceID(id);
				if(ds.Tables["ConsolBalance"].Rows.Count==1)
					consolBalanceData.Tables["ConsolBalance"].Rows.Add(ds.Tables["ConsolBalance"].Rows[0].ItemArray);
			}
			consolBalanceData.AcceptChanges();

			//Update---------------------------------------------------------------

			SqlConnection MyConnection = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction myTrans = null;
			DataRow drAccount = accountData.Tables["Account"].Rows[0];

			//新增
			if(DataRowState.Added==drAccount.RowState)
			{
				drAccount["AccountID"] = NextAccountID();
				drAccount["SourceAccountID"] = drAccount["AccountID"];

				//生成新编号
				string strType = System.Convert.ToString(drAccount["InvoiceTypeID"]);
				if(strType == "CreditNo")
				{
					string branchID = System.Convert.ToString(drAccount["InvoiceNo"]).Substring(4,2);
					// ConsolID is passed in the jobID slot of NextCreditNO, so it becomes part of
					// the IDConfig lookup in place of a job ID.
					string consolID = System.Convert.ToString(drAccount["ConsolID"]);
					drAccount["InvoiceNo"] = NextCreditNO(branchID,consolID);
				}
				if(strType == "DebitNo")
				{
					string branchID = System.Convert.ToString(drAccount["InvoiceNo"]).Substring(4,2);
					string consolID = System.Convert.ToString(drAccount["ConsolID"]);
					drAccount["InvoiceNo"] = NextDebitNO(branchID,consolID);
				}

				foreach(DataRow j in consolBalanceData.Tables["ConsolBalance"].Rows)
				{
					if(j.RowState==DataRowState.Deleted)
						continue;

					j["AccountID"] = drAccount["AccountID"];
				}
			}

			//修改
			if(DataRowState.Modified==drAccount.RowState)
			{
				// For a modified account, "Normal" accepts the loaded consol balances so nothing
				// is written for them, and "Disabled" clears their AccountID. Other statuses leave
				// them Unchanged.
				string accountStatusID = System.Convert.ToString(drAccount["AccountStatusID"]);
				if(accountStatusID == "Normal")
					consolBalanceData.AcceptChanges();
				if(accountStatusID == "Disabled")
				{
					//清空账户ID
					foreach(DataRow j in consolBalanceData.Tables["ConsolBalance"].Rows)
						j["AccountID"] = DBNull.Value;
				}
			}
			using (Accounts accounts = new Accounts())
			{
				using (ConsolBalances consolBalances = new ConsolBalances())
				{
					bool updatedA = false;
					bool updatedCB = false;
					try
					{
						MyConnection.Open();
						myTrans = MyConnection.BeginTransaction();
						updatedA = accounts.UpdateAccount(accountData, myTrans, MyConnection);
						// Both updates share one transaction. The commit happens only when both
						// return true; anything else rolls back and returns false.
						updatedCB = consolBalances.UpdateConsolBalance(consolBalanceData, myTrans, MyConnection);
						if (updatedA)
						{
							if (updatedCB)
							{
								myTrans.Commit();
								accountData.AcceptChanges();
								consolBalanceData.AcceptChanges();
								return true;
							}
						}
						myTrans.Rollback();
						return false;
					}
					catch
					{
						if (myTrans != null)
							myTrans.Rollback();
						return false;
					}
					finally
					{
						if (myTrans != null)
							myTrans.Dispose();
						MyConnection.Close();
						MyConnection.Dispose();
					}
				}
			}
		}
		
		/// <summary>
		/// 批量生成账款
		/// </summary>
		/// <param name="idData">业务账ID列表</param>
		/// <param name="IsCommisionAlone">佣金是否单独生成账款</param>
		/// <param name="creatorID">操作者ID</param>
		/// <returns></returns>
		public bool AccountBatchNew(DataSet idData, bool IsCommisionAlone, string creatorID)
		{
            // Creates accounts in bulk from job balances. It forms one account for each coagent
            // and money type pair that has matching rows, with that group's net amount. When
            // IsCommisionAlone is true, each fee type 'FT0024' row gets its own account instead of
            // being netted into a group.
            ApplicationAssert.CheckCondition(idData != null, "idData can't be null", ApplicationAssert.LineNumber);

			DataSet dsJobBalance = new JobBalanceData();
			foreach(DataRow r in idData.Tables["ID"].Rows)
			{
				string id = GHelper.GetDBString(r["ID"]);
				DataSet ds = new JobBalance().GetJobBalanceByJobBalanceID(id);
				if(ds.Tables["JobBalance"].Rows.Count == 1)
					dsJobBalance.Tables["JobBalance"].ImportRow(ds.Tables["JobBalance"].Rows[0]);
			}
			dsJobBalance.AcceptChanges();

			ArrayList alCoagentID = new ArrayList();
			ArrayList alMoneyTypeID = new ArrayList();

			// Collects distinct coagent IDs and money type IDs. Every pairing of the two lists is
			// tried below, and pairings with no rows produce no account.
			foreach(DataRow r in dsJobBalance.Tables["JobBalance"].Rows)
			{
				string coagentID = GHelper.GetDBString(r["CoagentID"]);
				if(!alCoagentID.Contains(coagentID))
					alCoagentID.Add(coagentID);

				string moneyTypeID = GHelper.GetDBString(r["MoneyTypeID"]);
				if(!alMoneyTypeID.Contains(moneyTypeID))
					alMoneyTypeID.Add(moneyTypeID);
			}

			// Every note number in the batch uses the JobID of the first loaded balance. If no ID
			// resolved to a row, Rows[0] throws IndexOutOfRangeException.
			string jobID = GHelper.GetDBString(dsJobBalance.Tables["JobBalance"].Rows[0]["JobID"]);

			// The branch comes from the creator's Operator row, and AccountBranchID comes from
			// that branch's Branch row. Both lookups index Rows[0], so each row must exist.
			DataSet dsOperator = new Operator().GetOperatorByOperatorID(creatorID);
			string branchID = GHelper.GetDBString(dsOperator.Tables["Operator"].Rows[0]["BranchID"]);
			DataSet dsBranch = new Branch().GetBranchByBranchID(branchID);
			string AccountBranchID = GHelper.GetDBString(dsBranch.Tables["Branch"].Rows[0]["AccountBranchID"]);

			DataSet dsAccount = new AccountData();

			foreach(string CoagentID in alCoagentID)
			{
				foreach(string MoneyTypeID in alMoneyTypeID)
				{
					string strFilter = "";
					
					// With IsCommisionAlone set, fee type 'FT0024' rows are left out of the
					// grouped sums; they are handled one by one below.
					if(!IsCommisionAlone)
						strFilter = "CoagentID='" + CoagentID + "' AND MoneyTypeID='" + MoneyTypeID + "'";
					else
						strFilter = "CoagentID='" + CoagentID + "' AND MoneyTypeID='" + MoneyTypeID + "' AND FeeTypeID<>'FT0024'";

					DataRow[] drs = dsJobBalance.Tables["JobBalance"].Select(strFilter);

					if(drs.Length > 0)	//创建Acount
					{
						DataRow drAccount = dsAccount.Tables["Account"].NewRow();
						dsAccount.Tables["Account"].Rows.Add(drAccount);

						string AccountID = NextAccountID();
						drAccount["AccountID"] = AccountID;
						drAccount["SourceAccountID"] = AccountID;

						// Nets the group, counting Payout amounts as negative. Income 100 and
						// Payout 30 give 70, so the account is Income for 70. Income 20 and Payout
						// 50 give -30, so it is Payout for 30. A sum of exactly zero counts as
						// Income.
						decimal SumAmount = 0;
						foreach(DataRow jbr in drs)
						{
							string BalanceDirectionID = GHelper.GetDBString(jbr["BalanceDirectionID"]);
							decimal Amount = GHelper.GetDBDecimal(jbr["Amount"]);
							if(BalanceDirectionID == "Payout")
								Amount = -1 * Amount;

							SumAmount += Amount;

							// Stamping the new AccountID marks each grouped balance row as
							// Modified, so UpdateJobBalance writes the link.
							jbr["AccountID"] = AccountID;
						}

						string strAccountBalanceDirectionID = "Income";
						if(SumAmount < 0)
							strAccountBalanceDirectionID = "Payout";

						SumAmount = Math.Abs(SumAmount);

						drAccount["AccountAmount"] = SumAmount;
						drAccount["BalanceDirectionID"] = strAccountBalanceDirectionID;
						drAccount["AccountBranchID"] = AccountBranchID;
						drAccount["AccountMoneyTypeID"] = MoneyTypeID;
						drAccount["AccountStatusID"] = "Normal";
						drAccount["BranchID"] = branchID;
						drAccount["BusiTypeID"] = "Cargo";
						drAccount["CoagentID"] = CoagentID;
						drAccount["CreateTime"] = new SysParm().GetSysTime();
						drAccount["Creator"] = creatorID;
						drAccount["InvoiceAmount"] = SumAmount;

						// A net Income account gets a debit note and a net Payout account gets a
						// credit note. Both are numbered from the creator's branch and the batch
						// JobID.
						if(strAccountBalanceDirectionID == "Income")
						{
							drAccount["InvoiceTypeID"] = "DebitNo";
							drAccount["InvoiceNo"] = NextDebitNO(branchID, jobID);
						}
						else
						{
							drAccount["InvoiceTypeID"] = "CreditNo";
							drAccount["InvoiceNo"] = NextCreditNO(branchID, jobID);
						}
	
						drAccount["IsAuditing"] = false;
						drAccount["IsDispart"] = false;
						drAccount["IsNotForSettle"] = false;
						drAccount["IsPayApply"] = false;
						drAccount["IsTaxInvoice"] = false;	
						// The account's JobID comes from the first row in its group, even though
						// note numbering used the batch JobID from the first loaded row.
						drAccount["JobID"] = drs[0]["JobID"];				
					}
				}
			}

			if(IsCommisionAlone) //佣金单独生成一张财务账
			{
				// Each commission row becomes its own account and carries its own Amount and
				// BalanceDirectionID unchanged, with no netting or sign flip.
				DataRow[] dsJBC = dsJobBalance.Tables["JobBalance"].Select("FeeTypeID='FT0024'");
				foreach(DataRow drJBC in dsJBC)
				{
					//新增Account
					DataRow drAccount = dsAccount.Tables["Account"].NewRow();
					dsAccount.Tables["Account"].Rows.Add(drAccount);

					string AccountID = NextAccountID();
					drAccount["AccountID"] = AccountID;
					drAccount["SourceAccountID"] = AccountID;

					drJBC["AccountID"] = AccountID;

					drAccount["AccountAmount"] = drJBC["Amount"];
					drAccount["BalanceDirectionID"] = drJBC["BalanceDirectionID"];
					drAccount["AccountBranchID"] = AccountBranchID;
					drAccount["AccountMoneyTypeID"] = drJBC["MoneyTypeID"];
					drAccount["AccountStatusID"] = "Normal";
					drAccount["BranchID"] = branchID;
					drAccount["BusiTypeID"] = "Cargo";
					drAccount["CoagentID"] = drJBC["CoagentID"];
					drAccount["CreateTime"] = new SysParm().GetSysTime();
					drAccount["Creator"] = creatorID;
					drAccount["InvoiceAmount"] = drJBC["Amount"];

					// Any direction other than "Income", including an empty one, produces a credit
					// note.
					if(GHelper.GetDBString(drJBC["BalanceDirectionID"]) == "Income")
					{
						drAccount["InvoiceTypeID"] = "DebitNo";
						drAccount["InvoiceNo"] = NextDebitNO(branchID, jobID);
					}
					else
					{
						drAccount["InvoiceTypeID"] = "CreditNo";
						drAccount["InvoiceNo"] = NextCreditNO(branchID, jobID);
					}
	
					drAccount["IsAuditing"] = false;
					drAccount["IsDispart"] = false;
					drAccount["IsNotForSettle"] = false;
					drAccount["IsPayApply"] = false;
					drAccount["IsTaxInvoice"] = false;	
					drAccount["JobID"] = drJBC["JobID"];				
				}
			}
		
			SqlConnection MyConnection = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction myTrans = null;

			using (Accounts accounts = new Accounts())
			{
				using (JobBalances jobBalances = new JobBalances())
				{
					bool updatedA = false;
					bool updatedJB = false;
					try
					{
						MyConnection.Open();
						myTrans = MyConnection.BeginTransaction();
						// All new accounts and the re-linked balances are written in one
						// transaction. A failure of either update rolls back the whole batch.
						updatedA = accounts.UpdateAccount(dsAccount, myTrans, MyConnection);
						updatedJB = jobBalances.UpdateJobBalance(dsJobBalance, myTrans, MyConnection);
						if (updatedA)
						{
							if (updatedJB)
							{
								myTrans.Commit();
								dsAccount.AcceptChanges();
								dsJobBalance.AcceptChanges();
								return true;
							}
						}
						myTrans.Rollback();
						return false;
					}
					catch
					{
						if (myTrans != null)
							myTrans.Rollback();
						return false;
					}
					finally
					{
						if (myTrans != null)
							myTrans.Dispose();
						MyConnection.Close();
						MyConnection.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// 保存付款申请审核通过(结果)
		/// </summary>
		/// <param name="idData"></param>
		/// <returns></returns>
		public bool SaveAccountPayApplyPermit(DataSet idData, string creatorID)
		{
            // Records a payment-application decision for each account ID in idData. A row's Value
            // of "1" grants permit and stores Attribute1 as the description along with the handler
            // and the time. Any other value resets the account to "Applying" and clears those
            // fields. IDs that do not load exactly one account are skipped.
            ApplicationAssert.CheckCondition(idData != null, "idData can't be null", ApplicationAssert.LineNumber);

            DataSet accountData = new AccountData();
			foreach(DataRow r in idData.Tables["ID"].Rows)
			{
				string id = GHelper.GetDBString(r["ID"]);
				DataSet ds = GetAccountByAccountID(id);

				if(ds.Tables["Account"].Rows.Count == 1)
				{
					DataRow dr = ds.Tables["Account"].Rows[0];

					if(GHelper.GetDBString(r["Value"]) == "1")
					{
						dr["PayApplyResultID"] = "Permit";
						dr["PayApplyResultDesc"] = r["Attribute1"];
						dr["PayApplyHandler"] = creatorID;
						dr["PayApplyHandleDate"] = new SysParm().GetSysTime();
					}
					else
					{
						dr["PayApplyResultID"] = "Applying";
						dr["PayApplyResultDesc"] = DBNull.Value;
						dr["PayApplyHandler"] = DBNull.Value;
						dr["PayApplyHandleDate"] = DBNull.Value;
					}
			
					// ImportRow keeps the Modified state set by the edits above, so UpdateAccount
					// writes these rows as updates.
					accountData.Tables["Account"].ImportRow(dr);
				}
			}
			try
			{
                // Saves without an explicit transaction and returns UpdateAccount's result.
                using (Accounts ds = new Accounts())
				{
					return ds.UpdateAccount(accountData);
				}
			}
			catch(System.Exception ex)
			{
				throw ex;
			}
		}
	
		/// <summary>
		/// 保存费用分摊
		/// </summary>
		/// <param name="jobBalanceData"></param>
		/// <returns></returns>
		public bool SaveFeeDispart(DataSet jobBalanceData)
		{
            // Only Added job balance rows are processed. Each gets a sequence JobBalanceID and a
            // new Payout account for its full Amount, and the row is linked to that account. Other
            // rows are saved with whatever state they already have.
            ApplicationAssert.CheckCondition(jobBalanceData != null, "accountData can't be null", ApplicationAssert.LineNumber);

            DataSet accountData = new AccountData();

			//增加account
			foreach(DataRow r in jobBalanceData.Tables["JobBalance"].Rows)
			{
				if(r.RowState != DataRowState.Added)
					continue;

				r["JobBalanceID"] = new Seq().GetNextValue("JobBalanceID");

				string jobID = GHelper.GetDBString(r["JobID"]);

				// The branch is read from the balance's Job row, and AccountBranchID from that
				// branch. Rows[0] throws if either lookup finds nothing.
				DataSet dsJob = new Job().GetJobByJobID(jobID);
				string branchID = GHelper.GetDBString(dsJob.Tables["Job"].Rows[0]["BranchID"]);

				DataSet dsBranch = new Branch().GetBranchByBranchID(branchID);
				string AccountBranchID = GHelper.GetDBString(dsBranch.Tables["Branch"].Rows[0]["AccountBranchID"]);

				DataRow drAccount = accountData.Tables["Account"].NewRow();
				accountData.Tables["Account"].Rows.Add(drAccount);

				string AccountID = NextAccountID();
				r["AccountID"] = AccountID;
				drAccount["AccountID"] = AccountID;
				drAccount["SourceAccountID"] = AccountID;

				drAccount["AccountAmount"] = r["Amount"];
				drAccount["AccountBranchID"] = AccountBranchID;
				drAccount["AccountMoneyTypeID"] = r["MoneyTypeID"];
				drAccount["AccountStatusID"] = "Normal";
				drAccount["BalanceDirectionID"] = "Payout";
				drAccount["BranchID"] = branchID;
				drAccount["BusiTypeID"] = "Cargo";
				drAccount["CoagentID"] = r["CoagentID"];
				drAccount["CreateTime"] = new SysParm().GetSysTime();
				// The account's Creator comes from the balance row's CreateID, not from a separate
				// operator argument.
				drAccount["Creator"] = r["CreateID"];
				drAccount["InvoiceAmount"] = r["Amount"];

				drAccount["IsDispart"] = false;
				drAccount["IsPayApply"] = false;
				drAccount["IsTaxInvoice"] = false;	
				drAccount["JobID"] = r["JobID"];
				drAccount["Memo"] = "分摊费用";

				// With the direction fixed to Payout above, every account built here gets
				// InvoiceTypeID "CreditNo" and a credit note number.
				if(GHelper.GetDBString(drAccount["BalanceDirectionID"]) == "Income")
				{
					drAccount["InvoiceTypeID"] = "DebitNo";
					drAccount["InvoiceNo"] = NextDebitNO(branchID, jobID);
				}
				else
				{
					drAccount["InvoiceTypeID"] = "CreditNo";
					drAccount["InvoiceNo"] = NextCreditNO(branchID, jobID);
				}
			}

			SqlConnection MyConnection = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction myTrans = null;
			using (Accounts accounts = new Accounts())
			{
				using (JobBalances jobBalances = new JobBalances())
				{
					bool updatedA = false;
					bool updatedJB = false;
					try
					{
						MyConnection.Open();
						myTrans = MyConnection.BeginTransaction();
						updatedA = accounts.UpdateAccount(accountData, myTrans, MyConnection);
						// Only after both the new accounts and the job balances save inside the
						// transaction is the work committed.
						updatedJB = jobBalances.UpdateJobBalance(jobBalanceData, myTrans, MyConnection);
						if (updatedA)
						{
							if (updatedJB)
							{
								myTrans.Commit();
								accountData.AcceptChanges();
								jobBalanceData.AcceptChanges();
								return true;
							}
						}
						myTrans.Rollback();
						return false;
					}
					catch
					{
						if (myTrans != null)
							myTrans.Rollback();
						return false;
					}
					finally
					{
						if (myTrans != null)
							myTrans.Dispose();
						MyConnection.Close();
						MyConnection.Dispose();
					}
				}
			}
		}	
		#endregion
		#region 应收应付生成账款
		/// <summary>
		/// 保存CJobBalance新增
		/// </summary>
		/// <param name="accountData"></param>
		/// <param name="idData"></param>
		/// <returns></returns>
		public bool AccountNew(ref DataSet accountData, DataSet idData)
		{
            // Handles only a newly added account; a row in any other state returns false before
            // any database access. Each ID must load a CJobBalance row, because Rows[0] is read
            // with no count check.
            ApplicationAssert.CheckCondition(accountData != null, "accountData can't be null", ApplicationAssert.LineNumber);
            ApplicationAssert.CheckCondition(accountData.Tables["Account"].Rows.Count == 1, "accountData row count must be 1", ApplicationAssert.LineNumber);

            DataRow drAccount = accountData.Tables["Account"].Rows[0];

			if(drAccount.RowState != DataRowState.Added)
				return false;

			//CJobBalance
			DataSet cjbData = new CJobBalanceData();
			foreach(DataRow dr in idData.Tables["ID"].Rows)
			{
				string id = Convert.ToString(dr["ID"]);
				DataSet ds = new CJobBalance().GetCJobBalanceByCJobBalanceID(id);
				cjbData.Tables["CJobBalance"].Rows.Add(ds.Tables["CJobBalance"].Rows[0].ItemArray);
			}
			// Accepting the copied rows makes the AccountID stamp below an update rather than an
			// insert.
			cjbData.AcceptChanges();

			// Only AccountID and SourceAccountID are generated here; InvoiceNo is saved as the
			// caller supplied it.
			drAccount["AccountID"] = NextAccountID();
			drAccount["SourceAccountID"] = drAccount["AccountID"];

			foreach(DataRow dr in cjbData.Tables["CJobBalance"].Rows)
			{
				if(dr.RowState == DataRowState.Deleted)
					continue;

				dr["AccountID"] = drAccount["AccountID"];
			}

			SqlConnection MyConnection = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction myTrans = null;
			using (Accounts accounts = new Accounts())
			{
				using (CJobBalances cjbs = new CJobBalances())
				{
					bool updatedA = false;
					bool updatedCJB = false;
					try
					{
						MyConnection.Open();
						myTrans = MyConnection.BeginTransaction();
						updatedA = accounts.UpdateAccount(accountData, myTrans, MyConnection);
						// The account and its CJobBalance links commit together or not at all.
						updatedCJB = cjbs.UpdateCJobBalance(cjbData, myTrans, MyConnection);
						if (updatedA)
						{
							if (updatedCJB)
							{
								myTrans.Commit();
								accountData.AcceptChanges();
								cjbData.AcceptChanges();
								return true;
							}
						}
						myTrans.Rollback();
						return false;
					}
					catch
					{
						if (myTrans != null)
							myTrans.Rollback();
						return false;
					}
					finally
					{
						if (myTrans != null)
							myTrans.Dispose();
						MyConnection.Close();
						MyConnection.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// 保存CJobBalance修改
		/// </summary>
		/// <param name="accountData"></param>
		/// <returns></returns>
		public bool AccountModify(ref DataSet accountData)
		{
            // Handles only a modified account. For status "Disabled" it loads every CJobBalance
            // linked by AccountID and clears the link. For any other status cjbData stays empty,
            // so the second update has nothing to write.
            ApplicationAssert.CheckCondition(accountData != null, "accountData can't be null", ApplicationAssert.LineNumber);
            ApplicationAssert.CheckCondition(accountData.Tables["Account"].Rows.Count == 1, "accountData row count must be 1", ApplicationAssert.LineNumber);
            
            DataSet cjbData = new CJobBalanceData();
			DataRow drAccount = accountData.Tables["Account"].Rows[0];

			if(drAccount.RowState != DataRowState.Modified)
				return false;

			string accountStatusID = Convert.ToString(drAccount["AccountStatusID"]);
			if(accountStatusID == "Disabled")
			{
				string accountID = Convert.ToString(drAccount["AccountID"]);
				string condition = string.Format("WHERE AccountID='{0}'", accountID);
				cjbData = new CJobBalance().GetCJobBalanceByCondition(condition);
				foreach(DataRow r in cjbData.Tables["CJobBalance"].Rows)
					r["AccountID"] = DBNull.Value;
			}

			SqlConnection MyConnection = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction myTrans = null;
			using (Accounts accounts = new Accounts())
			{
				using (CJobBalances cjbs = new CJobBalances())
				{
					bool updatedA = false;
					bool updatedCJB = false;
					try
					{
						MyConnection.Open();
						myTrans = MyConnection.BeginTransaction();
						// The account change and any cleared CJobBalance links share one
						// transaction and commit only if both updates return true.
						updatedA = accounts.UpdateAccount(accountData, myTrans, MyConnection);
						updatedCJB = cjbs.UpdateCJobBalance(cjbData, myTrans, MyConnection);
						if (updatedA)
						{
							if (updatedCJB)
							{
								myTrans.Commit();
								accountData.AcceptChanges();
								cjbData.AcceptChanges();
								return true;
							}
						}
						myTrans.Rollback();
						return false;
					}
					catch
					{
						if (myTrans != null)
							myTrans.Rollback();
						return false;
					}
					finally
					{
						if (myTrans != null)
							myTrans.Dispose();
						MyConnection.Close();
						MyConnection.Dispose();
					}
				}
			}
		}

		#endregion
		#region 散杂账
		/// <summary>
		/// 保存一票账款
		/// </summary>
		/// <param name="accountData">账款Data</param>
		/// <param name="ftjobbalanceData">业务费用Data</param>
		/// <returns></returns>
		public bool Update2(ref DataSet accountData, DataSet ftjobbalanceData)
		{
            // Every Added account row gets a new sequence ID. All non-deleted FTJobBalance rows
            // are then linked to the AccountID in the first row of accountData's first table. With
            // several accounts, only that first one receives the links, and an empty table throws.
            ApplicationAssert.CheckCondition(accountData != null, "accountData can't be null", ApplicationAssert.LineNumber);
            ApplicationAssert.CheckCondition(ftjobbalanceData != null, "ftjobbalanceData can't be null", ApplicationAssert.LineNumber);

			SqlConnection MyConnection = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction myTrans = null;

			foreach(DataRow drAccount in accountData.Tables["Account"].Rows)
			{
				if(DataRowState.Added==drAccount.RowState)
				{
					drAccount["AccountID"] = NextAccountID();
					drAccount["SourceAccountID"] = drAccount["AccountID"];
				}
			}
			foreach(DataRow j in ftjobbalanceData.Tables["FTJobBalance"].Rows)
			{
				if(j.RowState==DataRowState.Deleted)
					continue;

				j["AccountID"] = accountData.Tables[0].Rows[0]["AccountID"];
			}
			using (Accounts accounts = new Accounts())
			{
				using (FTJobBalances ftjbs = new FTJobBalances())
				{
					bool updatedA = false;
					bool updatedJB = false;
					try
					{
						MyConnection.Open();
						myTrans = MyConnection.BeginTransaction();
						// The accounts and their FTJobBalance rows commit together only when both
						// updates return true; otherwise the transaction is rolled back and the
						// method returns false.
						updatedA = accounts.UpdateAccount(accountData, myTrans, MyConnection);
						updatedJB = ftjbs.UpdateFTJobBalance(ftjobbalanceData, myTrans, MyConnection);
						if (updatedA)
						{
							if (updatedJB)
							{
								myTrans.Commit();
								accountData.AcceptChanges();
								ftjobbalanceData.AcceptChanges();
								return true;
							}
						}
						myTrans.Rollback();
						return false;
					}
					catch
					{
						if (myTrans != null)
							myTrans.Rollback();
						return false;
					}
					finally
					{
						if (myTrans != null)
							myTrans.Dispose();
						MyConnection.Close();
						MyConnection.Dispose();
					}
				}
			}
		}
		#endregion

    }
}
