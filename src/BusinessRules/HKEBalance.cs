/*
 * Business rules for the receivable and payable detail rows of HK express orders. Lookups and the
 * keyword query go through the HKEBalances data-access class and never return null, and Update
 * numbers added rows before saving. Coagent accounting takes two steps.
 * GetVHKECoagentAccountByCondition nets the balance rows not yet on an account into one preview
 * row per coagent, branch and currency. SaveHKEAccountNewBatch then reloads the same rows, writes
 * one Account row per preview row, and links the balances to it in one transaction. Both calls
 * need the same condition so they cover the same rows.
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
	/// <summary>
	///描述：港快应收应付明细业务逻辑类
	/// </summary>
	public class HKEBalance
	{
		//生成新的港快应收应付ID(HKEBalanceID)
		public string NextHKEBalanceID()
		{
			// Takes the next HKEBalanceID sequence value and pads it to at least six digits, e.g.
			// 42 becomes "000042"; values above 999999 keep all their digits.
			return new Seq().GetNextValue("HKEBalanceID").ToString("000000");
		}

		//根据查询条件获取港快应收应付表信息
		public HKEBalanceData GetHKEBalanceByHKEBalanceID(string id)
		{
			HKEBalanceData hkebalanceData;
			
			try
			{
				using (HKEBalances hkebalances = new HKEBalances())
				{
					// The data-access object is disposed as soon as the load returns.
					hkebalanceData = hkebalances.LoadHKEBalanceByHKEBalanceID(id); 
				}
				// A null load result becomes an empty typed DataSet, so callers can read its
				// HKEBalance table without a null check.
				if (hkebalanceData == null)
					hkebalanceData = new HKEBalanceData();
			}
			catch(Exception e)
			{						
				throw e;
			}			    
			return hkebalanceData;
		}
	
		//根据查询条件获取港快应收应付表信息
		public HKEBalanceData GetHKEBalanceByCondition(string condition)
		{
			HKEBalanceData hkebalanceData;
			
			try
			{
				using (HKEBalances hkebalances = new HKEBalances())
				{
					// condition is passed through as the whole WHERE clause, keyword included, as
					// the callers in this file build it.
					hkebalanceData = hkebalances.LoadHKEBalanceByCondition(condition);
				}
				if (hkebalanceData == null)
					hkebalanceData = new HKEBalanceData();
			}
			catch(Exception e)
			{					
				throw e;
			}			    
			return hkebalanceData;
		}

		//根据查询条件获取港快应收应付表信息
		public HKEBalanceData QueryHKEBalance(string queryFactor, string secuString)
		{
			// Single quotes are doubled so the keyword stays inside the SQL literal, e.g. O'Neil
			// becomes O''Neil; a null keyword concatenates as empty, giving LIKE '%%'.
			string strKey = " LIKE '%"+(queryFactor == null ? null : queryFactor.Replace("'", "''"))+"%'";
			string strCondition = "HKEBalanceID"+strKey;

			strCondition = strCondition + " OR Memo" +strKey;
			// The OR pair is wrapped in parentheses so an appended filter applies to both, e.g.
			// WHERE (HKEBalanceID LIKE '%7%' OR Memo LIKE '%7%') AND BranchID='A'.
			strCondition = "WHERE ("+strCondition+")";

			// secuString is appended as given, as one more AND clause; null or empty adds nothing.
			if (secuString != null && secuString != "")
				strCondition = strCondition + " AND "+secuString;

			HKEBalanceData hkebalanceData = new HKEBalance().GetHKEBalanceByCondition(strCondition);

			return hkebalanceData;
		}
		
//根据查询条件获取代理港快财务记录信息
		public DataSet GetVHKECoagentAccountByCondition(string condition)
		{
			// The VCCoagentAccount table of this set receives one netted row per CoagentID,
			// BranchID and MoneyTypeID.
			DataSet	vhkeCoagentAccountData = new VCCoagentAccountData();

			//根据特定的查询条件获取HKEBalance
			DataSet dsHKEBalance = GetHKEBalanceByCondition(" WHERE AccountID IS NULL AND HKEOrderID IN"+
				" (SELECT HKEOrderID FROM HKEOrder "+condition+")");

			// Only balances with no AccountID whose order matches condition, a WHERE clause on
			// HKEOrder, are read.
			foreach(DataRow dr in dsHKEBalance.Tables["HKEBalance"].Rows)
			{
				string coagentID = GHelper.GetDBString(dr["CoagentID"]);
				string branchID = GHelper.GetDBString(dr["BranchID"]);
				string moneyTypeID = GHelper.GetDBString(dr["MoneyTypeID"]);

				//按Coagent、Branch、MoneyType进行分组
				DataRow[] drCC = vhkeCoagentAccountData.Tables["VCCoagentAccount"].Select("CoagentID='"+coagentID+
					"' AND BranchID='"+branchID+"' AND MoneyTypeID='"+moneyTypeID+"'");

				// The first balance of a group opens it with its own direction and amount.
				if (drCC.Length == 0)
				{
					DataRow drNewCC = vhkeCoagentAccountData.Tables["VCCoagentAccount"].NewRow();
					vhkeCoagentAccountData.Tables["VCCoagentAccount"].Rows.Add(drNewCC);
					drNewCC["CoagentID"] = coagentID;
					drNewCC["BranchID"] = branchID;
					drNewCC["MoneyTypeID"] = moneyTypeID;

					drNewCC["BalanceDirectionID"] = dr["BalanceDirectionID"];
					drNewCC["Amount"] = dr["Amount"];

				}
				else
				{
					string balanceDirectionIDOrg = GHelper.GetDBString(drCC[0]["BalanceDirectionID"]);
					string balanceDirectionIDNew = GHelper.GetDBString(dr["BalanceDirectionID"]);
					decimal amountOrg = GHelper.GetDBDecimal(drCC[0]["Amount"]);
					decimal amountNew = GHelper.GetDBDecimal(dr["Amount"]);
					
					// Later balances net into the group: the same direction adds; the opposite
					// direction subtracts, and a negative result flips to the new direction with
					// the absolute value. Example: Income 100 then Payout 150 gives -50, stored as
					// Payout 50; a further Payout 20 then gives Payout 70.
					if(balanceDirectionIDOrg == balanceDirectionIDNew)
						drCC[0]["Amount"] = amountOrg+amountNew;
					else
					{
						decimal amount = amountOrg - amountNew;
						// A difference of exactly zero keeps the old direction with amount 0.
						if(amount >= 0)
							drCC[0]["Amount"] = amount;
						else
						{
							drCC[0]["Amount"] = Math.Abs(amount);
							drCC[0]["BalanceDirectionID"] = balanceDirectionIDNew;
						}
					}
				}
			}

			return vhkeCoagentAccountData;
		}

		/// <summary>
		///在代理港快流水账，点“应收代理港快”按钮的时候，批量生成代理港快流水账
		/// </summary>
		/// <param name="condition"></param>
		/// <param name="dsVCCoagentAccount"></param>
		/// <param name="accountDesc"></param>
		/// <param name="creator"></param>
		/// <returns></returns>
		public bool SaveHKEAccountNewBatch(string condition,DataSet dsVCCoagentAccount,string accountDesc,string creator)
		{			
			//根据传进的查询条件获得HKEBalance
			DataSet dsHKEBalance = GetHKEBalanceByCondition(" WHERE AccountID IS NULL AND HKEOrderID IN (SELECT HKEOrderID FROM HKEOrder "+condition+")");

			// New Account rows are collected here and inserted by the transaction below.
			DataSet dsAccount = new AccountData();
		
			// Each preview row yields one Account row; its stored Amount and direction are not
			// read, because totals are recomputed from the balance rows just loaded.
			foreach (DataRow drInner in dsVCCoagentAccount.Tables["VCCoagentAccount"].Rows)
			{
				//一个VCCoagentAccount记录对应一条Account记录

				string coagentID = GHelper.GetDBString(drInner["CoagentID"]);
				string branchID = GHelper.GetDBString(drInner["BranchID"]);
				string moneyTypeID = GHelper.GetDBString(drInner["MoneyTypeID"]);

				// Only the direction codes Income and Payout are summed, per coagent, branch and
				// currency.
				decimal amountIncome = GHelper.GetDBDecimal(dsHKEBalance.Tables["HKEBalance"].Compute("Sum(Amount)",
					"CoagentID='"+coagentID+"' AND BranchID='"+branchID+"' AND BalanceDirectionID='Income' AND MoneyTypeID='"+moneyTypeID+"'"));
					
				decimal amountPayout = GHelper.GetDBDecimal(dsHKEBalance.Tables["HKEBalance"].Compute("Sum(Amount)",
					"CoagentID='"+coagentID+"' AND BranchID='"+branchID+"' AND BalanceDirectionID='Payout' AND MoneyTypeID='"+moneyTypeID+"'"));

				// Net is income minus payout, e.g. 300 and 120 give Income 180, and 50 and 80 give
				// -30, saved as Payout 30; zero counts as Income.
				decimal amount = amountIncome - amountPayout;

				string balanceDirectionID = "";

				if(amount >= 0)
					balanceDirectionID = "Income";
				else
					balanceDirectionID = "Payout";
				
				// The account branch comes from the Branch record of branchID; an unknown branch
				// leaves no row for Rows[0] and indexing throws.
				DataSet dsBranch = new Branch().GetBranchByBranchID(branchID);
				string accountBranchID = GHelper.GetDBString(dsBranch.Tables["Branch"].Rows[0]["AccountBranchID"]);
				
				DataRow drNew = dsAccount.Tables["Account"].NewRow();
				dsAccount.Tables["Account"].Rows.Add(drNew);

				// One new account ID serves as both AccountID and SourceAccountID.
				string accountID = new Account().NextAccountID();
				drNew["AccountAmount"] = Math.Abs(amount);
				drNew["InvoiceAmount"] = Math.Abs(amount);
				drNew["BalanceDirectionID"] = balanceDirectionID;
				drNew["AccountBranchID"] = accountBranchID;
				drNew["BranchID"] = branchID;
				drNew["Creator"] = creator;
				drNew["AccountMoneyTypeID"] = moneyTypeID;
				drNew["AccountDesc"] = accountDesc;
				drNew["AccountID"] = accountID;
				drNew["AccountStatusID"] = "Normal";
				drNew["BusiTypeID"] = "HKExpress";
				drNew["CoagentID"] = coagentID;
				drNew["CreateTime"] = new SysParm().GetSysTime();
				drNew["IsAuditing"] = false;
				drNew["IsDispart"] = false;
				drNew["IsNotForSettle"] = false;
				drNew["IsPayApply"] = false;
				drNew["IsTaxInvoice"] = false;
				drNew["SourceAccountID"] = accountID;
				
				// Every unlinked balance in the same group gets the new AccountID, so it no longer
				// matches AccountID IS NULL on later runs.
				DataRow[] drArr = dsHKEBalance.Tables["HKEBalance"].Select("CoagentID='"+coagentID+"' AND BranchID='"+branchID+"' AND MoneyTypeID='"+moneyTypeID+"'");
				foreach(DataRow dr in drArr)
				{
					dr["AccountID"] = accountID;
				}
			}

			// Accounts and balance links share one connection and transaction, so they are
			// committed or rolled back together.
			SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction trans = null;
			bool result = false;
			using (Accounts accounts = new Accounts())
			{
				using(HKEBalances hkebalances = new HKEBalances())
				{
					try
					{
						conn.Open();
						trans = conn.BeginTransaction();  

						result = accounts.UpdateAccount(dsAccount, trans, conn);

						// &= does not short-circuit: the balance update still runs after an
						// account failure, but the result stays false.
						result &= hkebalances.UpdateHKEBalance(dsHKEBalance, trans, conn);

						if(result)
						{
							trans.Commit();
							// AcceptChanges runs only after commit, so after a rollback both
							// DataSets keep their pending changes.
							dsAccount.AcceptChanges();
							dsHKEBalance.AcceptChanges();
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
						// An exception is rolled back and reported as false rather than thrown.
						if (trans != null)
							trans.Rollback();
						return false;
					}
					finally
					{
						if (trans != null)
							trans.Dispose();  
						conn.Close();  
						conn.Dispose();
					}
				}
			}

		}

		/// <summary>		
		///保存港快应收应付表数据(修改)
		/// </summary>
		/// <param name="hkebalanceData"></param>
		/// <returns></returns>
		public bool Update(DataSet hkebalanceData)
		{
			ApplicationAssert.CheckCondition(hkebalanceData != null , "hkebalanceData can't be null", ApplicationAssert.LineNumber);

			// Only added rows get a new sequence ID; modified and deleted rows keep theirs.
			foreach (DataRow rowOne in hkebalanceData.Tables["HKEBalance"].Rows ) 
				if (DataRowState.Added ==  rowOne.RowState)		//若为新建项
					rowOne["HKEBalanceID"] = NextHKEBalanceID();
			
			try
			{
				using (HKEBalances hkebalances = new HKEBalances())
				{
					return hkebalances.UpdateHKEBalance(hkebalanceData);
				}	
			}
			catch(Exception e)
			{					
				throw e;
			}		
		}
	}
}
