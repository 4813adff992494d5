/*
 * Loads fund records, totals their prepaid amounts, and saves fund changes together with the
 * accounts they settle. Accounts are linked to a fund through AccountFund rows. Update,
 * DisableFund, QuickFund and CQuickFund each follow the same pattern. First they build typed
 * DataSets in memory, reading through other business-rule classes. Then they open one
 * SqlConnection and transaction, pass both to several data accessors in a fixed order, and commit
 * only when every accessor reports success. Calls share no state: each method creates its own
 * accessors and connection, and the read methods hand back an empty dataset in place of a null
 * load result.
 */
namespace DormeVan.BusinessRules
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections;
    using DormeVan.Common;
    using DormeVan.Common.Data;
    using DormeVan.DataAccess;
    using DormeVan.SystemFrameworks;

    public class Fund
    {
        public Fund()
        {
        }

        /// <summary>
        /// Doubles every single quote so a value can be placed inside a '...' literal in the
        /// hand-built WHERE clauses below; for example a'b becomes a''b. A null value passes
        /// through as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 得到支票认领用编号
        /// </summary>
        public string NewFundID(string branchID)
        {
            return new IDConfig().NewID("FundID", "", branchID);			
        }

        /// <summary>
        /// 得到下一个支票认领用编号
        /// </summary>
        public string NextFundID(string branchID)
        {
            // Update, QuickFund and CQuickFund assign stored fund IDs through this method rather
            // than NewFundID.
            return new IDConfig().NextID("FundID", "", branchID);			
        }

        /// <summary>
        /// 获取支票认领信息
        /// </summary>
        public FundData GetFundByFundID(string id)
        {
            FundData resultData;
                    
            try
            {
                using (DormeVan.DataAccess.Funds dataAccessor = new DormeVan.DataAccess.Funds())
                {
                    // The accessor is created per call and disposed by the using block before the
                    // null check runs.
                    resultData = dataAccessor.LoadFundByFundID( id ) ;
                }

                // A null load result is replaced by an empty FundData, so callers such as
                // ConfirmFund and DisableFund get an object to read rather than null.
                if (resultData == null)
                    resultData = new FundData();
            
            }
            catch(Exception ex)
            {
                throw ex;
            }
            
            return resultData; 		 
        }

        /// <summary>
        /// 获取支票认领信息
        /// </summary>
        public FundData GetFundByCondition( string condition )
        {
            FundData resultData;
                    
            try
            {
                using (DormeVan.DataAccess.Funds dataAccessor = new DormeVan.DataAccess.Funds())
                {
                    // The condition is passed through as SQL text; callers in this file supply the
                    // whole clause, starting with WHERE, and escape the values embedded in it.
                    resultData = dataAccessor.LoadFundByCondition( condition ) ;
                }

                if (resultData == null)
                    resultData = new FundData();
            
            }
            catch(Exception ex)
            {
                throw ex;
            }
            
            return resultData; 		 
        }

        public CoagentData GetCoagentFund( string branchID )
        {
            CoagentData resultData;

            try
            {
                // Selects the coagents that own at least one account with status Normal in the
                // given account branch, using a subquery on Account.
                resultData = new Coagent().GetCoagentByCondition(" WHERE CoagentID IN (SELECT CoagentID FROM Account WHERE AccountStatusID='Normal' AND AccountBranchID='"+EscapeSqlLiteral(branchID)+"')");
            }
            catch(Exception ex)
            {
                throw ex;
            }

            return resultData;
        }

        public decimal GetCoagentPrepayAmount( string coagentID, string moneyType )
        {
            // Placeholders alternate column name and value, except {6}, which has only a name
            // because it is tested with IS NOT NULL. The result keeps non-Disabled Income funds of
            // this coagent and money type that have a prepaid amount.
            string conditionFormat = " WHERE {0}='{1}' AND {2}<>'{3}' AND {4}='{5}' AND {6} IS NOT NULL AND {7}='{8}'";

            // FundData is used here as a plain DataSet, and rows are read from its "Fund" table.
            DataSet dsFund = GetFundByCondition( string.Format( conditionFormat, 
                                                                "CoagentID",
                                                                EscapeSqlLiteral(coagentID),
                                                                "FundStatusID",
                                                                "Disabled",
                                                                "BalanceDirectionID",
                                                                "Income",
                                                                "PrePayAmount",
                                                                "FundMoneyTypeID",
                                                                EscapeSqlLiteral(moneyType)
                                                               ) );

            // Starts at zero, so a coagent with no matching funds yields 0.
            decimal totalPrepayAmount = 0;

            foreach( DataRow row in dsFund.Tables["Fund"].Rows )
            {
                decimal prepayAmount = GHelper.GetDBDecimal( row["PrePayAmount"] );

                totalPrepayAmount += prepayAmount;
            }

            // Rounds once, after summing: rows of 10.004 and 0.005 total 10.009, which becomes
            // 10.01.
            totalPrepayAmount = GHelper.Round( totalPrepayAmount, 2 );

            return totalPrepayAmount;
        }

        /// <summary>
        /// 支票认领单查询 
        /// </summary>
        public FundData QueryFund(string queryFactor, string secuString)
        {
            // The escaped factor is wrapped in % on both sides so it matches anywhere in the text.
            // For example, "12" gives LIKE '%12%'.
            string tmpStr = " LIKE '%" + EscapeSqlLiteral(queryFactor) + "%'";
						
            string condition = "FundID" + tmpStr;
            condition = condition + " OR Memo" + tmpStr;
            // The parentheses keep the OR grouped, so an appended authorisation condition
            // restricts both alternatives: WHERE (FundID LIKE '%12%' OR Memo LIKE '%12%') AND ...
            condition = "WHERE (" + condition + ")";
						
            // 添加授权条件
            if (secuString != null && secuString != "")
                condition = condition + " AND " + secuString;
						
            FundData resultData = new Fund().GetFundByCondition(condition);

            return resultData;
				
        }

        /// <summary>
        /// 编辑支票认领信息
        /// </summary>
        /// <param name="fundData">认领信息</param>
        /// <param name="accountFundInfoData">认领账目信息</param>
        public bool Update(ref DataSet fundData, DataSet accountFundInfoData)
		{
            // Saves exactly one fund row, plus the settlement of every account named by a non-zero
            // SettleAmount in accountFundInfoData. Each such account is linked to the fund and
            // marked Settle. When less than its amount is settled, the account is split and a new
            // Normal row carries the remainder. The fund, account, link and tax-invoice datasets
            // are written in one transaction. Because fundData is passed by ref, the caller sees
            // the generated FundID after a successful save.
            ApplicationAssert.CheckCondition(fundData != null, "fundData can't be null", ApplicationAssert.LineNumber);
            ApplicationAssert.CheckCondition(fundData.Tables["Fund"].Rows.Count == 1, "fundData rows count is not 1", ApplicationAssert.LineNumber);
			
			// FactAmount is derived from the balance direction. For a fund of 1000 with a
			// commission of 15, Income gives 985 and Payout gives 1015; any other direction leaves
			// FactAmount unchanged. Deleted rows are skipped because reading their current values
			// throws.
			foreach( DataRow row in fundData.Tables["Fund"].Rows )
			{
				if( row.RowState != DataRowState.Deleted )
				{
					string balanceDirectionID = GHelper.GetDBString( row["BalanceDirectionID"] );
					decimal fundAmount = GHelper.GetDBDecimal( row["FundAmount"] );
					decimal bankCommision = GHelper.GetDBDecimal( row["BankCommision"] );
                
					if( balanceDirectionID == "Income" )
						row["FactAmount"] = fundAmount - bankCommision;
					else if( balanceDirectionID == "Payout" )
						row["FactAmount"] = fundAmount + bankCommision;
				}
			}

			// Captures the ID the row carries before any new ID is generated. For an added fund,
			// AccountFund rows built below carry this value and are repointed to the generated ID
			// inside the transaction.
			string fundID = GHelper.GetDBString( fundData.Tables["Fund"].Rows[0]["FundID"] );


			// Only accounts with a non-zero SettleAmount are loaded. The second pass over
			// AccountFundInfo only touches accounts present in accountData, so zero rows are
			// ignored there as well.
			ArrayList accountIDs = new ArrayList();

			foreach( DataRow row in accountFundInfoData.Tables["AccountFundInfo"].Rows )
			{
				decimal settleAmount = GHelper.GetDBDecimal(row["SettleAmount"]);
                
				if( settleAmount != 0 )
				{
					string accountID = GHelper.GetDBString(row["AccountID"]);
					accountIDs.Add( accountID );
				}
			}

            // These start empty. taxInvoiceAccountData gains rows only when an account is split,
            // and every set is still handed to its accessor.
            DataSet accountData = new AccountData();
            DataSet accountFundData = new AccountFundData();
            DataSet taxInvoiceAccountData = new TaxInvoiceAccountData();

            // 如果有账目者
            if( accountIDs.Count > 0 )
            {
				foreach( string accID in accountIDs )
				{
					// Only the first Account row and the first AccountFund row per ID are
					// imported, so an account with several links is matched against its first link
					// only.
					DataSet tmpAccountData = new Account().GetAccountByAccountID( accID );
					if( tmpAccountData.Tables["Account"].Rows.Count > 0 )
                        accountData.Tables["Account"].ImportRow( tmpAccountData.Tables["Account"].Rows[0] );

					DataSet tmpAccountFundData = new AccountFund().GetAccountFundByCondition( string.Format( "WHERE AccountID='{0}'", EscapeSqlLiteral(accID) ) );
					if( tmpAccountFundData.Tables["AccountFund"].Rows.Count > 0 )
                        accountFundData.Tables["AccountFund"].ImportRow( tmpAccountFundData.Tables["AccountFund"].Rows[0] );
				}

                // Marks the imported rows as the baseline, so only the edits and additions made
                // below appear as Modified or Added when the accessors write them.
                accountData.AcceptChanges();
                accountFundData.AcceptChanges();

				// 更新Account及AccountFund数据集
				foreach( DataRow row in accountFundInfoData.Tables["AccountFundInfo"].Rows )
				{
					decimal settleAmount = GHelper.GetDBDecimal(row["SettleAmount"]);
					decimal accountAmount = GHelper.GetDBDecimal(row["AccountAmount"]);
					string accountID = GHelper.GetDBString(row["AccountID"]);

					// Both amounts are rounded to two places before comparing, so 99.999 against
					// 100.00 compares as equal and counts as a full settlement.
					settleAmount = Math.Round( settleAmount, 2 );
					accountAmount = Math.Round( accountAmount, 2 );

					// 获得入Account及AccountFund的行
					DataRow[] foundAccountRows = accountData.Tables["Account"].Select( "AccountID='" + accountID + "'" );
					DataRow newAccountFundRow = null;
					if( foundAccountRows.Length > 0 )
					{
						// 修改AccountFund
						DataRow[] foundAccountFundRows = accountFundData.Tables["AccountFund"].Select( "AccountID='" + accountID + "'" );

						// An existing link row is reused and overwritten. Otherwise a new row is
						// added with the next AccountFundID and this account.
						if( foundAccountFundRows.Length > 0 ) // 更新
							newAccountFundRow = foundAccountFundRows[0];
						else
						{
							//新增
							newAccountFundRow = accountFundData.Tables["AccountFund"].NewRow();
							accountFundData.Tables["AccountFund"].Rows.Add( newAccountFundRow );
							//新增
							newAccountFundRow["AccountFundID"] = new AccountFund().NextAccountFundID();
							newAccountFundRow["AccountID"] = accountID;
						}
                       

						// 一致就直接入账
						if( settleAmount == accountAmount )
						{
							// A full settlement: the account records the settled amount, and its
							// link row takes the fund amount, money type and the ID captured
							// above.
							foundAccountRows[0]["AccountAmount"] = settleAmount;
							foundAccountRows[0]["AccountStatusID"] = "Settle";
                            //更新							
							newAccountFundRow["FundAmount"] = row["FundAmount"];
							newAccountFundRow["FundMoneyTypeID"] = row["FundMoneyTypeID"];
							newAccountFundRow["FundID"] = fundID;

						}
						// 如果小于账目金额
						else if( settleAmount < accountAmount )
						{
							// Splits the account. For an account of 500 settled with 300, the
							// loaded row becomes 300, Settle, IsDispart true, and the new row gets
							// the remaining 200 with status Normal.
							decimal differenceAmount = accountAmount - settleAmount;

							foundAccountRows[0]["AccountAmount"] = settleAmount;
							foundAccountRows[0]["AccountStatusID"] = "Settle";
							foundAccountRows[0]["IsDispart"] = true;
							//更新							
							newAccountFundRow["FundAmount"] = row["FundAmount"];
							newAccountFundRow["FundMoneyTypeID"] = row["FundMoneyTypeID"];
							newAccountFundRow["FundID"] = fundID;

							//新增
							DataRow newAccountRow = accountData.Tables["Account"].NewRow();
							accountData.Tables["Account"].Rows.Add( newAccountRow );

							// The remainder row takes most fields from the AccountFundInfo row,
							// and takes SourceAccountID, type, pay-apply and auditing fields from
							// the original account. Sharing SourceAccountID is what lets
							// DisableFund merge the pieces back.
							string newAccountID = new Account().NextAccountID();
							newAccountRow["AccountAmount"] = differenceAmount;
							newAccountRow["AccountBranchID"] = row["AccountBranchID"];
							newAccountRow["AccountID"] = newAccountID;
							newAccountRow["AccountMoneyTypeID"] = row["AccountMoneyTypeID"];
							newAccountRow["AccountStatusID"] = "Normal";
							newAccountRow["BalanceDirectionID"] = row["BalanceDirectionID"];
							newAccountRow["BranchID"] = row["BranchID"];
							newAccountRow["CoagentID"] = row["CoagentID"];
							newAccountRow["CreateTime"] = row["CreateTime"];
							newAccountRow["Creator"] = row["Creator"];
							newAccountRow["InvoiceAmount"] = row["InvoiceAmount"];
							newAccountRow["InvoiceHeader"] = row["InvoiceHeader"];
							newAccountRow["InvoiceNo"] = row["InvoiceNo"];
							newAccountRow["InvoiceTypeID"] = row["InvoiceTypeID"];
							newAccountRow["JobID"] = row["JobID"];
							newAccountRow["Memo"] = row["Memo"];
							newAccountRow["SourceAccountID"] = foundAccountRows[0]["SourceAccountID"];
							newAccountRow["OtherNo"] = row["OtherNo"];
							newAccountRow["TimeStamp"] = row["TimeStamp"];
							newAccountRow["BusiTypeID"] = foundAccountRows[0]["BusiTypeID"];
							newAccountRow["AccountDesc"] = foundAccountRows[0]["AccountDesc"];
							newAccountRow["IsPayApply"] = foundAccountRows[0]["IsPayApply"];
							newAccountRow["IsTaxInvoice"] = foundAccountRows[0]["IsTaxInvoice"];
							newAccountRow["IsDispart"] = true;
							newAccountRow["PayApplyDesc"] = foundAccountRows[0]["PayApplyDesc"];
							newAccountRow["PayDate"] = foundAccountRows[0]["PayDate"];
							newAccountRow["PayApplyResultID"] = foundAccountRows[0]["PayApplyResultID"];
							newAccountRow["PayApplyResultDesc"] = foundAccountRows[0]["PayApplyResultDesc"];
							newAccountRow["PayApplyHandler"] = foundAccountRows[0]["PayApplyHandler"];
							newAccountRow["PayApplyHandleDate"] = foundAccountRows[0]["PayApplyHandleDate"];
							newAccountRow["TemplateID"] = foundAccountRows[0]["TemplateID"];
							newAccountRow["IsNotForSettle"] = foundAccountRows[0]["IsNotForSettle"];
							newAccountRow["IsAuditing"] = foundAccountRows[0]["IsAuditing"];
							newAccountRow["AuditingHandler"] = foundAccountRows[0]["AuditingHandler"];
							newAccountRow["AuditingDate"] = foundAccountRows[0]["AuditingDate"];
                            newAccountRow["Attn"] = foundAccountRows[0]["Attn"];
                            newAccountRow["Tel"] = foundAccountRows[0]["Tel"];


							// 如果已开发票 则明细分解后
							// 剩余部分明细同如下主项处理
							DataSet taxInvoiceAccountDataTmp = new TaxInvoiceAccount().GetTaxInvoiceAccountByCondition( " WHERE AccountID='"+EscapeSqlLiteral(accountID)+"'" );
							// When the split account is tied to a tax invoice, the remainder
							// account is linked to the same invoice, taken from the first
							// TaxInvoiceAccount row found.
							if( taxInvoiceAccountDataTmp.Tables["TaxInvoiceAccount"].Rows.Count > 0 )
							{
								DataRow newTaxInvoiceAccountRow = taxInvoiceAccountData.Tables["TaxInvoiceAccount"].NewRow();
								taxInvoiceAccountData.Tables["TaxInvoiceAccount"].Rows.Add( newTaxInvoiceAccountRow );

								newTaxInvoiceAccountRow["AccountID"] = newAccountID;
								newTaxInvoiceAccountRow["TaxInvoiceAccountID"] = new TaxInvoiceAccount().NextTaxInvoiceAccountID();
								newTaxInvoiceAccountRow["TaxInvoiceID"] = taxInvoiceAccountDataTmp.Tables["TaxInvoiceAccount"].Rows[0]["TaxInvoiceID"];
							}
						}
					}
				}
			}
			
			// 更新DataSet
            string branchID = GHelper.GetDBString(fundData.Tables["Fund"].Rows[0]["BranchID"]);

            // 建立实际操作连接
            SqlConnection cn = new SqlConnection(DormeVanConfiguration.ConnectionString);
            // Stays null until BeginTransaction succeeds, so the catch and finally blocks roll
            // back or dispose only a transaction that exists.
            SqlTransaction trans = null;

            // All four accessors receive the same connection and transaction, so their writes
            // commit or roll back together.
            using (DormeVan.DataAccess.Funds fundDataAccessor = new DormeVan.DataAccess.Funds())
            using (DormeVan.DataAccess.Accounts accountDataAccessor = new DormeVan.DataAccess.Accounts())
            using (DormeVan.DataAccess.AccountFunds accountFundDataAccessor = new DormeVan.DataAccess.AccountFunds())
            using (DormeVan.DataAccess.TaxInvoiceAccounts taxInvoiceAccountDataAccessor = new DormeVan.DataAccess.TaxInvoiceAccounts())
            {
                bool success = false;
                try
                {
                    cn.Open();
                    trans = cn.BeginTransaction();

                    // 只在新增支票认领信息时更新认领编号
                    if (DataRowState.Added == fundData.Tables["Fund"].Rows[0].RowState)
                    {
                        // Only a fund row still in Added state receives a generated ID; an
                        // existing fund keeps its FundID.
                        string newFundID = this.NextFundID(branchID);

                        fundData.Tables["Fund"].Rows[0]["FundID"] = newFundID;

                        // 比较FundID传递
                        foreach (DataRow row in accountFundData.Tables["AccountFund"].Rows)
                        {
                            string tmpFundID = GHelper.GetDBString(row["FundID"]);
                            // Link rows carrying the ID captured before generation are moved to
                            // the new FundID, so they reference the fund being inserted.
                            if (tmpFundID == fundID)
                                row["FundID"] = newFundID;
                        }
					
                    }

                    //更新支票认领信息
                    success = fundDataAccessor.UpdateFund( fundData, trans, cn);

                    // 更新账目
                    success &= accountDataAccessor.UpdateAccount( accountData, trans, cn);

                    // 更新账目——认领关系
                    success &= accountFundDataAccessor.UpdateAccountFund( accountFundData, trans, cn);

                    // 更新发票——账目关系
                    success &= taxInvoiceAccountDataAccessor.UpdateTaxInvoiceAccount( taxInvoiceAccountData, trans, cn);

                    // &= does not short-circuit, so every accessor still runs after an earlier one
                    // returns false; the transaction is then rolled back as a whole.
                    if(success)
                    {
                        trans.Commit();

                        // Changes are accepted only after the commit. On any failure the datasets
                        // keep their pending row states.
                        fundData.AcceptChanges();

                        accountData.AcceptChanges();

                        accountFundData.AcceptChanges();

                        taxInvoiceAccountData.AcceptChanges();

                        return true;
                    }
                    else
                    {
                        trans.Rollback();
                        return false;
                    }
					
                }
                catch
                {
                    // Any exception, including one from Open or BeginTransaction, is turned into a
                    // false result after rolling back whatever transaction was started.
                    if (trans != null)
                        trans.Rollback();
                    return false;
                }
                finally
                {
                    if (trans != null)
                        trans.Dispose();
                    // The finally block runs after each return above, so the connection is closed
                    // and disposed on every path.
                    cn.Close();
                    cn.Dispose();
                }
            }
        }
		
		#region 确认支票认领信息
		/// <summary>
		/// 确认支票认领信息
		/// </summary>
		public bool ConfirmFund( DataSet dsID, string opID )
		{
            // Expects a table "ID" whose "ID" column holds fund IDs. IDs with no fund row are
            // skipped.
            ApplicationAssert.CheckCondition(dsID != null, "dsID can't be null", ApplicationAssert.LineNumber);

			DataSet fundData = new FundData();
			foreach( DataRow row in dsID.Tables["ID"].Rows )
			{
				DataSet tmpFundData = this.GetFundByFundID( GHelper.GetDBString(row["ID"]) );
				if( tmpFundData.Tables["Fund"].Rows.Count > 0 )
					fundData.Tables["Fund"].ImportRow( tmpFundData.Tables["Fund"].Rows[0] );
			}

			foreach( DataRow row in fundData.Tables["Fund"].Rows )
			{
				if( row.RowState != DataRowState.Deleted )
				{
					// Every loaded fund gets the same operator. The system time is fetched
					// separately for each row.
					row["IsConfirmed"] = true;
					row["ConfirmDate"] = new SysParm().GetSysTime();
					row["ConfirmOp"] = opID;
				}
			}

			try
			{
				using (DormeVan.DataAccess.Funds dataAccessor = new DormeVan.DataAccess.Funds())
				{
					// Writes without an explicit transaction; an exception becomes false.
					return dataAccessor.UpdateFund(fundData);
				}
			}
			catch
			{
				return false;
			}
		}
		#endregion

		#region 删除支票认领信息
        /// <summary>
        /// 删除支票认领信息
        /// </summary>
        public bool DisableFund(string fundID)
        {            
			// A missing fund falls through to return false without touching anything.
			DataSet fundData = this.GetFundByFundID( fundID );
        
			if( fundData.Tables["Fund"].Rows.Count > 0 )
			{
				fundData.Tables["Fund"].Rows[0]["FundStatusID"] = "Disabled";

				// 找出所有关联认领账目
				DataSet fundAccountInfoData = new Account().GetAccountByCondition( @" WHERE SourceAccountID IN 
					(SELECT SourceAccountID FROM Account a LEFT JOIN AccountFund af on a.AccountID=af.AccountID 
					WHERE af.FundID='" + EscapeSqlLiteral(fundID) + "')" );

				// 所有认领账目改变状态为Normal
				DataSet accountFundData = new Account().GetAccountByCondition( " WHERE AccountID IN (SELECT AccountID FROM AccountFund WHERE FundID='" + EscapeSqlLiteral(fundID) + "')"  );

				// Each account linked to this fund is set back to Normal. The change is made in
				// fundAccountInfoData, which holds every account sharing a SourceAccountID with a
				// linked account, because that is the set written back.
				foreach( DataRow row in accountFundData.Tables["Account"].Rows )
				{
					string accountID = GHelper.GetDBString( row["AccountID"] );
					DataRow[] foundRows = fundAccountInfoData.Tables["Account"].Select( "AccountID='"+accountID+"'" );
					if( foundRows.Length > 0 )
						foundRows[0]["AccountStatusID"] = "Normal";
				}

				// All links between this fund and accounts are deleted, and the accessor writes
				// them as deletes.
				DataSet tmpAccountFundData = new AccountFund().GetAccountFundByCondition( string.Format( " WHERE FundID='{0}'", EscapeSqlLiteral(fundID) ) );
				foreach( DataRow row in tmpAccountFundData.Tables["AccountFund"].Rows )
					row.Delete();

				// 如果分解过，则合并
				DataRow[] rows = fundAccountInfoData.Tables["Account"].Select( "AccountID<>SourceAccountID AND AccountStatusID<>'Settle'" );
				// Folds split pieces back into their source account. The Normal reset above must
				// come first, or a source row still marked Settle would not match. For example, a
				// source of 300 plus a piece of 200 becomes 500, and the piece row is deleted.
				foreach( DataRow row in rows )
				{
					string sourceAccountID = GHelper.GetDBString( row["SourceAccountID"] );
					decimal accountAmount = GHelper.GetDBDecimal( row["AccountAmount"] );
					DataRow[] foundRows = fundAccountInfoData.Tables["Account"].Select( "AccountID=SourceAccountID AND SourceAccountID='"+sourceAccountID+"' AND AccountStatusID<>'Settle'" );
					if( foundRows.Length > 0 )
					{
						foundRows[0]["AccountAmount"] = GHelper.GetDBDecimal(foundRows[0]["AccountAmount"]) + accountAmount;
						row.Delete();
					}
				}

				// Re-selects the remaining source rows. A merged account whose amount, rounded to
				// two places, equals its invoice amount is marked as no longer split.
				rows = fundAccountInfoData.Tables["Account"].Select( "AccountID=SourceAccountID AND AccountStatusID<>'Settle'" );

				// 对于分解的账目 如果做完分解后和发票明细一致，修改IsDispart为未分解
				foreach( DataRow row in rows )
				{
					if( row.RowState != DataRowState.Deleted )
					{
						decimal accountAmount = GHelper.GetDBDecimal( row["AccountAmount"] );
						decimal invoiceAmount = GHelper.GetDBDecimal( row["InvoiceAmount"] );

						accountAmount = Math.Round( accountAmount, 2 );
						invoiceAmount = Math.Round( invoiceAmount, 2 );

						if( accountAmount == invoiceAmount )
							row["IsDispart"] = false;
					}
				}

				// 建立实际操作连接
				SqlConnection cn = new SqlConnection(DormeVanConfiguration.ConnectionString);
				SqlTransaction trans = null;
				// When an accessor reports failure, the block neither commits nor returns. The
				// transaction is disposed uncommitted in finally, and the method returns false at
				// its end.
				bool success = false;

				try
				{
					using (DormeVan.DataAccess.Funds fundDataAccessor = new DormeVan.DataAccess.Funds())
					using (DormeVan.DataAccess.Accounts accountDataAccessor = new DormeVan.DataAccess.Accounts())
					using (DormeVan.DataAccess.AccountFunds accountFundDataAccessor = new DormeVan.DataAccess.AccountFunds())
					{
						cn.Open();
						trans = cn.BeginTransaction();

						//更新支票认领信息
						success = fundDataAccessor.UpdateFund( fundData, trans, cn );

						// 更新认领账目
						success &= accountDataAccessor.UpdateAccount( fundAccountInfoData, trans, cn );

						// 更新账目认领关系
						success &= accountFundDataAccessor.UpdateAccountFund( tmpAccountFundData, trans, cn );
					
						if(success)
						{
							trans.Commit();

							fundData.AcceptChanges();

							fundAccountInfoData.AcceptChanges();

							tmpAccountFundData.AcceptChanges();
						
							return true;
						}
					}
				}
				catch
				{
					if (trans != null)
						trans.Rollback();
					return false;
				}
				finally
				{
					if (trans != null)
						trans.Dispose();
					cn.Close();
					cn.Dispose();
				}
			}
			
			// Reached when the fund does not exist or when the updates did not all succeed.
			return false;
        }
		#endregion

		#region 检查支票认领账目信息集
		/// <summary>
		/// 检查支票认领账目信息集
		/// </summary>
		public string CheckFundAccount( DataSet dsFund )
		{
			// Only checks for null; any non-null input returns an empty string.
			ApplicationAssert.CheckCondition(dsFund != null, "dsFund can't be null", ApplicationAssert.LineNumber);

			return "";
		}
		#endregion

		#region 快速认领支票
		/// <summary>
		/// 快速认领支票
		/// </summary>
        public bool QuickFund(DataSet fundData, DataSet accountData)
		{
			// Links one fund row and one account row. Both sets are written in whatever row state
			// the caller gave them, with one new AccountFund row between them.
			ApplicationAssert.CheckCondition(fundData != null, "fundData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(fundData.Tables["Fund"].Rows.Count == 1, "fundData row count must be 1", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(accountData != null, "accountData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(accountData.Tables["Account"].Rows.Count == 1, "accountData row count must be 1", ApplicationAssert.LineNumber);

			string branchID = GHelper.GetDBString( fundData.Tables["Fund"].Rows[0]["BranchID"] );

			// 建立实际操作连接
            SqlConnection cn = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction trans = null;

			DataRow foundFundRow = fundData.Tables["Fund"].Rows[0];
			DataRow foundAccountRow = accountData.Tables["Account"].Rows[0];

			// The fund always gets the next generated ID, whatever its row state.
			foundFundRow["FundID"] = this.NextFundID( branchID );

			DataSet accountFundData = new AccountFundData();
			// The link row carries the fund's new ID, the account's existing ID, and the fund's
			// money type and amount.
			DataRow newAccountFundRow = accountFundData.Tables["AccountFund"].NewRow();
			accountFundData.Tables["AccountFund"].Rows.Add( newAccountFundRow );

			newAccountFundRow["AccountFundID"] = new AccountFund().NextAccountFundID();
			newAccountFundRow["FundID"] = foundFundRow["FundID"];
			newAccountFundRow["AccountID"] = foundAccountRow["AccountID"];
			newAccountFundRow["FundMoneyTypeID"] = foundFundRow["FundMoneyTypeID"];
			newAccountFundRow["FundAmount"] = foundFundRow["FundAmount"];

            using (DormeVan.DataAccess.Funds fundDataAccessor = new DormeVan.DataAccess.Funds())
            using (DormeVan.DataAccess.Accounts accountDataAccessor = new DormeVan.DataAccess.Accounts())
            using (DormeVan.DataAccess.AccountFunds accountFundDataAccessor = new DormeVan.DataAccess.AccountFunds())
            {
                bool success = false;
                try
                {
                    cn.Open();
                    trans = cn.BeginTransaction();

                    //更新支票认领信息
                    success = fundDataAccessor.UpdateFund(fundData, trans, cn);

                    // 更新账目
                    success &= accountDataAccessor.UpdateAccount(accountData, trans, cn);

                    // 更新账目——认领关系
                    success &= accountFundDataAccessor.UpdateAccountFund(accountFundData, trans, cn);

                    // As in Update, all three writes run before success is checked, and changes
                    // are accepted only after the commit.
                    if (success)
                    {
                        trans.Commit();

                        fundData.AcceptChanges();

                        accountData.AcceptChanges();

                        accountFundData.AcceptChanges();

                        return true;
                    }
                    else
                    {
                        trans.Rollback();
                        return false;
                    }
                }
                catch
                {
                    if (trans != null)
                        trans.Rollback();
                    return false;
                }
                finally
                {
                    if (trans != null)
                        trans.Dispose();
                    cn.Close();
                    cn.Dispose();
                }
            }
		}
		#endregion

		#region 快速全额超额认领支票
		/// <summary>
		/// 快速全额超额认领支票
		/// </summary>
		public bool CQuickFund( DataSet fundData, DataSet accountData , DataSet dsID)
		{
			// Works like QuickFund, but the account row also gets a fresh AccountID. Every
			// CJobBalance listed in dsID is repointed to that new account, and it is written in
			// the same transaction.
			ApplicationAssert.CheckCondition(fundData != null, "fundData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(fundData.Tables["Fund"].Rows.Count == 1, "fundData row count must be 1", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(accountData != null, "accountData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(accountData.Tables["Account"].Rows.Count == 1, "accountData row count must be 1", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(dsID != null, "dsID can't be null", ApplicationAssert.LineNumber);

			string branchID = GHelper.GetDBString( fundData.Tables["Fund"].Rows[0]["BranchID"] );

			// 建立实际操作连接
            SqlConnection cn = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction trans = null;

			DataRow foundFundRow = fundData.Tables["Fund"].Rows[0];
			DataRow foundAccountRow = accountData.Tables["Account"].Rows[0];

			foundFundRow["FundID"] = this.NextFundID( branchID );

			// 新账目修改AccountID
			string newAccountID = new Account().NextAccountID();
			// Assigned before the link row is built, so the link picks up the new AccountID.
			foundAccountRow["AccountID"] = newAccountID;

			// 认领关系修改fundID accountID
			DataSet accountFundData = new AccountFundData();
			DataRow newAccountFundRow = accountFundData.Tables["AccountFund"].NewRow();
			accountFundData.Tables["AccountFund"].Rows.Add( newAccountFundRow );

			newAccountFundRow["AccountFundID"] = new AccountFund().NextAccountFundID();
			newAccountFundRow["FundID"] = foundFundRow["FundID"];
			newAccountFundRow["AccountID"] = foundAccountRow["AccountID"];
			newAccountFundRow["FundMoneyTypeID"] = foundFundRow["FundMoneyTypeID"];
			newAccountFundRow["FundAmount"] = foundFundRow["FundAmount"];

			// 在途账目剩余部分
			DataSet cJobBalanceData = new CJobBalanceData();
			foreach( DataRow row in dsID.Tables["ID"].Rows )
			{
				string id = GHelper.GetDBString( row["ID"] );
				DataSet tmpCJobBalance = new CJobBalance().GetCJobBalanceByCJobBalanceID( id );
				// IDs with no CJobBalance row, or with a null result, are skipped.
				if( tmpCJobBalance != null && tmpCJobBalance.Tables["CJobBalance"].Rows.Count > 0 )
				{
					DataRow tmpCJobBalanceRow = tmpCJobBalance.Tables["CJobBalance"].Rows[0];

					tmpCJobBalanceRow["AccountID"] = newAccountID;
					// ImportRow keeps the edited row's state, so the accessor writes the changed
					// AccountID as an update.
					cJobBalanceData.Tables["CJobBalance"].ImportRow( tmpCJobBalanceRow );
				}
			}


            using (DormeVan.DataAccess.Funds fundDataAccessor = new DormeVan.DataAccess.Funds())
            using (DormeVan.DataAccess.Accounts accountDataAccessor = new DormeVan.DataAccess.Accounts())
            using (DormeVan.DataAccess.CJobBalances cJobBalanceDataAccessor = new DormeVan.DataAccess.CJobBalances())
            using (DormeVan.DataAccess.AccountFunds accountFundDataAccessor = new DormeVan.DataAccess.AccountFunds())
            {
                bool success = false;
                try
                {
                    cn.Open();
                    trans = cn.BeginTransaction();

                    //更新支票认领信息
                    success = fundDataAccessor.UpdateFund(fundData, trans, cn);

                    // 更新账目
                    success &= accountDataAccessor.UpdateAccount(accountData, trans, cn);

                    // 更新在途账目
                    success &= cJobBalanceDataAccessor.UpdateCJobBalance(cJobBalanceData, trans, cn);

                    // 更新账目——认领关系
                    success &= accountFundDataAccessor.UpdateAccountFund(accountFundData, trans, cn);

                    // Every write must report success before the commit; otherwise the transaction
                    // is rolled back and the method returns false.
                    if (success)
                    {
                        trans.Commit();

                        fundData.AcceptChanges();

                        accountData.AcceptChanges();

                        cJobBalanceData.AcceptChanges();

                        accountFundData.AcceptChanges();

                        return true;
                    }
                    else
                    {
                        trans.Rollback();
                        return false;
                    }
                }
                catch
                {
                    if (trans != null)
                        trans.Rollback();
                    return false;
                }
                finally
                {
                    if (trans != null)
                        trans.Dispose();
                    cn.Close();
                    cn.Dispose();
                }
            }
		}
		#endregion

    }
}
