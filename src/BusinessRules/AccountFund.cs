/*
 * Business-layer wrappers that build SQL filter text, draw new keys from named sequences, and pass
 * DataSets to data-access objects for account funds, authorized machines, branches with their
 * related coagent, bank, property and voucher-config rows, and fee types. Most read methods open a
 * data-access object in a using block, load by key or by a caller-supplied WHERE clause, and
 * return an empty typed DataSet when the loader returns null. Query methods build a LIKE filter
 * from a search term escaped by SqlText.Quote and may append an extra condition. Update methods
 * fill keys on Added rows before saving. The multi-table Branch updates share one connection and
 * transaction and commit only when every table save reports success.
 */
#define TRACE
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.BusinessRules
{
	/// <summary>
	/// Shared helper for placing caller text inside single-quoted T-SQL literals, used by every
	/// query and lookup below.
	/// </summary>
	internal static class SqlText
	{
		/// <summary>
		/// Doubles each single quote so the value cannot end the literal early; "it's" becomes
		/// "it''s". Null comes back as null, and because C# concatenation treats null as empty, a
		/// null search term produces the pattern '%%'.
		/// </summary>
		internal static string Quote(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
	}

	/// <summary>
	/// Business wrapper over the AccountFunds data-access class.
	/// </summary>
	public class AccountFund
	{
		/// <summary>
		/// Takes the next value of the "AccountFundID" sequence and pads it to at least six digits
		/// behind "AF": 42 gives "AF000042", while 1234567 gives "AF1234567" because the format
		/// pads but never truncates.
		/// </summary>
		public string NextAccountFundID() 
		{
			Seq seq = new Seq();
			int iVal = seq.GetNextValue("AccountFundID");
			return "AF" + iVal.ToString("000000");
		}
		public AccountFundData GetAccountFundByAccountFundID(string id) 
		{
			AccountFundData ds;
			try
			{
				// The using block disposes the data-access object before the null check; ds
				// already holds the loaded set.
				using(AccountFunds accountfunds = new AccountFunds())
				{
					ds = accountfunds.LoadAccountFundByAccountFundID(id);
				}
				// Callers get an empty AccountFundData instead of null, so they can read its
				// tables without a null check.
				if(ds == null)
					ds = new AccountFundData();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ds;
		}
		/// <summary>
		/// The condition is passed through unchanged, so it must be a complete clause including the
		/// WHERE keyword, as QueryAccountFund builds it.
		/// </summary>
		public AccountFundData GetAccountFundByCondition(string condition) 
		{
			AccountFundData ds;
			try
			{
				using(AccountFunds accountfunds = new AccountFunds())
				{
					ds = accountfunds.LoadAccountFundByCondition(condition);
				}
				if(ds == null)
					ds = new AccountFundData();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ds;
		}
		public AccountFundData QueryAccountFund(string queryFactor, string secuString) 
		{ 
			// For queryFactor "12" the result is "WHERE (AccountFundID LIKE '%12%' OR Memo LIKE
			// '%12%')".
			string strParam = " LIKE '%" + SqlText.Quote(queryFactor) + "%'";
			string strWhere = "AccountFundID" + strParam;
			strWhere += " OR Memo" + strParam;
			// The parentheses make an appended AND restrict both OR branches rather than only the
			// Memo test.
			strWhere = "WHERE (" + strWhere + ")";
			
			// secuString is appended verbatim; null or empty adds no restriction.
			if(secuString != null && secuString != "")
				strWhere = strWhere + " AND " + secuString;
			
			AccountFund accountfund = new AccountFund();
			// Going through GetAccountFundByCondition means a null load still yields an empty set.
			AccountFundData ds = accountfund.GetAccountFundByCondition(strWhere);
			
			return ds;
		}
		/// <summary>
		/// Requires a table named "AccountFund"; the result is the data layer's success flag.
		/// </summary>
		public bool Update(DataSet accountfundData) 
		{
			ApplicationAssert.CheckCondition(accountfundData != null, "accountfundData can't be null", ApplicationAssert.LineNumber);
				
			try
			{
				// Only rows in the Added state get a new key, one sequence value per row in table
				// order; modified and deleted rows keep theirs.
				foreach(DataRow row in accountfundData.Tables["AccountFund"].Rows)
					if (DataRowState.Added == row.RowState)
						row["AccountFundID"] = NextAccountFundID();

				using(AccountFunds accountfunds = new AccountFunds())
				{
					return accountfunds.UpdateAccountFund(accountfundData);
				}				
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}

	/// <summary>
	/// Tracks client machines by processor identifier, records their first contact, and reads
	/// whether each is authorized.
	/// </summary>
	public class AuthorizedMachine
	{
		/// <summary>
		/// Five-digit padding behind "AM": 7 gives "AM00007".
		/// </summary>
		public string NextAuthorizedMachineID() 
		{
			Seq seq = new Seq();
			int iVal = seq.GetNextValue("AuthorizedMachineID");
			return "AM" + iVal.ToString("00000");
		}
		/// <summary>
		/// Returns IsAuthorized for a known machine. An unknown machine is inserted as unauthorized
		/// and false is returned, so first contact registers the machine for later approval. If the
		/// loader returns null, nothing is saved and the result is false.
		/// </summary>
		public bool CheckAuthorizedMachine(string machineID)
		{
			bool Authorized = false;
			try
			{
				AuthorizedMachineData ds;
				using(AuthorizedMachines authorizedmachines = new AuthorizedMachines())
				{
					ds = authorizedmachines.LoadAuthorizedMachineByCondition(" WHERE CPUProcessorId='" + SqlText.Quote(machineID) + "'");
					if (ds != null && ds.Tables["AuthorizedMachine"].Rows.Count > 0)
					{
						// Only the first matching row is read when several rows share a processor
						// identifier.
						Authorized = GHelper.GetDBBool(ds.Tables["AuthorizedMachine"].Rows[0]["IsAuthorized"]);
					}
					else if (ds != null && ds.Tables["AuthorizedMachine"].Rows.Count == 0)
					{
						// The row is added before its fields are set; it stays in the Added state,
						// so the save below inserts it.
						DataRow row = ds.Tables["AuthorizedMachine"].NewRow();
						ds.Tables["AuthorizedMachine"].Rows.Add(row);
						row["AuthorizedMachineID"] = NextAuthorizedMachineID();
						row["CPUProcessorId"] = machineID;
						row["IsAuthorized"] = false;

						SysParm sysParm = new SysParm();
						// FirstLoginTime is taken from SysParm.GetSysTime rather than the local
						// clock.
						row["FirstLoginTime"] = sysParm.GetSysTime();
						
						// Only the new-machine branch writes here; a lookup of a known machine
						// changes nothing.
						authorizedmachines.UpdateAuthorizedMachine(ds);
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return Authorized;
		}
		/// <summary>
		/// Extends the single-argument check with a list of always-allowed machines, and records
		/// host name and address on every call for machines not on that list.
		/// </summary>
		public bool CheckAuthorizedMachine(string machineID, String hostName, string userip)
		{
			bool Authorized = false;
			try
			{
				AuthorizedMachineData ds;
				// Loads every SysParm row whose SysParmID starts with "VIPClient"; each
				// SysParmValue is a machine identifier.
				DataSet sysParmds =(new SysParm()).GetSysParmByCondition(" WHERE SysParmID like 'VIPClient%'");

				if(sysParmds !=null)
				{
					foreach(DataRow tmpdr in sysParmds.Tables["SysParm"].Rows)
					{
						string tmpMacID = GHelper.GetDBString(tmpdr["SysParmValue"]);
						// The comparison is an exact, case-sensitive string match. A match returns
						// true at once, before the AuthorizedMachine table is read, so host and
						// address are not recorded for these machines.
						if(tmpMacID == machineID)
						{
							Authorized = true;
							return Authorized;
						}
					}
				}
				using(AuthorizedMachines authorizedmachines = new AuthorizedMachines())
				{
					ds = authorizedmachines.LoadAuthorizedMachineByCondition(" WHERE CPUProcessorId='" + SqlText.Quote(machineID) + "'");
					if (ds != null && ds.Tables["AuthorizedMachine"].Rows.Count > 0)
					{
						// IsAuthorized is read before the host and address fields change and is
						// unaffected by them.
						Authorized = GHelper.GetDBBool(ds.Tables["AuthorizedMachine"].Rows[0]["IsAuthorized"]);
						ds.Tables["AuthorizedMachine"].Rows[0]["HostName"] = hostName;
						ds.Tables["AuthorizedMachine"].Rows[0]["LastAccessIP"] = userip;
					}
					else if (ds != null && ds.Tables["AuthorizedMachine"].Rows.Count == 0)
					{
						DataRow row = ds.Tables["AuthorizedMachine"].NewRow();
						ds.Tables["AuthorizedMachine"].Rows.Add(row);
						row["AuthorizedMachineID"] = NextAuthorizedMachineID();
						row["CPUProcessorId"] = machineID;
						row["IsAuthorized"] = false;
						row["HostName"] = hostName;
						row["LastAccessIP"] = userip;

						SysParm sysParm = new SysParm();
						row["FirstLoginTime"] = sysParm.GetSysTime();
						
					}
					// Runs after either branch, so the refreshed host and address of a known
					// machine and a new registration are both written.
					authorizedmachines.UpdateAuthorizedMachine(ds);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return Authorized;
		}
		/// <summary>
		/// Stores contact details on an already registered machine and notifies operators. Returns
		/// false when no row exists for machineID, so a CheckAuthorizedMachine call must have
		/// registered the machine first.
		/// </summary>
		public bool ApplyAuthorize(string machineID, string companyName, 
			string contactName, string tel, string msn)
		{
			// Rejects an empty machineID before any database access.
			ApplicationAssert.CheckCondition((machineID != ""), "machineID can't be null", ApplicationAssert.LineNumber);
			
			try
			{
				using(AuthorizedMachines authorizedmachines = new AuthorizedMachines())
				{
					// This lookup reads the first table by index rather than by name.
					DataSet ds = authorizedmachines.LoadAuthorizedMachineByCondition(string.Format(" WHERE CPUProcessorId='{0}'", SqlText.Quote(machineID)));
					if (ds != null && ds.Tables[0].Rows.Count > 0)
					{
						DataRow row = ds.Tables[0].Rows[0];
						row["CompanyName"] = companyName;
						row["ContactName"] = contactName;
						row["Tel"] = tel;
						row["Msn"] = msn;
						
						// The save result is returned only after the notices are sent; the notices
						// go out whatever bResult is.
						bool bResult = authorizedmachines.UpdateAuthorizedMachine(ds);
					
						// Selects operators with no ExpTime or an ExpTime not yet reached by the
						// server clock, who hold any role whose RoleDef row has SecuObjID 'MH43'.
						DataSet dsOper = new Operator().GetOperatorByCondition(" WHERE (ExpTime IS NULL OR ExpTime >= getdate()) AND OperatorID IN (SELECT OperatorID FROM OperatorRole WHERE RoleID IN (SELECT RoleID from RoleDef WHERE SecuObjID='MH43'))");
						Notice noticeMgr = new Notice();
						// One notice per selected operator, with fixed title and body text; the
						// body and the reference argument both carry machineID. No operators means
						// no notices.
						foreach(DataRow drOper in dsOper.Tables[0].Rows)
						{
							string operID = GHelper.GetDBString(drOper["OperatorID"]);
							noticeMgr.NewNotice(operID, "", "Normal", "客户端申请授权",
								string.Format("有新的客户端申请授权，机器序列号为{0}", machineID), machineID, "", "", "", false, "");
						}
						return bResult;
					}
					else
						return false;
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public AuthorizedMachineData GetAuthorizedMachineByAuthorizedMachineID(string id) 
		{
			AuthorizedMachineData ds;
			try
			{
				using(AuthorizedMachines authorizedmachines = new AuthorizedMachines())
				{
					ds = authorizedmachines.LoadAuthorizedMachineByAuthorizedMachineID(id);
				}
				if(ds == null)
					ds = new AuthorizedMachineData();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ds;
		}
		public AuthorizedMachineData GetAuthorizedMachineByCondition(string condition) 
		{
			AuthorizedMachineData ds;
			try
			{
				using(AuthorizedMachines authorizedmachines = new AuthorizedMachines())
				{
					ds = authorizedmachines.LoadAuthorizedMachineByCondition(condition);
				}
				if(ds == null)
					ds = new AuthorizedMachineData();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ds;
		}
		/// <summary>
		/// Same LIKE pattern as the other query methods, matched against AuthorizedMachineID and
		/// Memo.
		/// </summary>
		public AuthorizedMachineData QueryAuthorizedMachine(string queryFactor, string secuString) 
		{ 
			string strParam = " LIKE '%" + SqlText.Quote(queryFactor) + "%'";
			string strWhere = "AuthorizedMachineID" + strParam;
			strWhere += " OR Memo" + strParam;
			strWhere = "WHERE (" + strWhere + ")";
			
			if(secuString != null && secuString != "")
				strWhere = strWhere + " AND " + secuString;
			
			AuthorizedMachine authorizedmachine = new AuthorizedMachine();
			AuthorizedMachineData ds = authorizedmachine.GetAuthorizedMachineByCondition(strWhere);
			
			return ds;
		}
		/// <summary>
		/// No keys are assigned here; new rows must already carry AuthorizedMachineID, as
		/// CheckAuthorizedMachine sets it.
		/// </summary>
		public bool Update(DataSet authorizedmachineData) 
		{
			ApplicationAssert.CheckCondition(authorizedmachineData != null, "authorizedmachineData can't be null", ApplicationAssert.LineNumber);
				
			try
			{
				using(AuthorizedMachines authorizedmachines = new AuthorizedMachines())
				{
					return authorizedmachines.UpdateAuthorizedMachine(authorizedmachineData);
				}				
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}

	/// <summary>
	/// Manages branches together with their coagent, bank, property and voucher-config rows,
	/// including the transactional save of all of them.
	/// </summary>
	public class Branch
	{
		/// <summary>
		/// Uses the same "BranchBankID" sequence as BranchBank.NextBranchBankID, so both classes
		/// draw from one counter; 12 gives "BB0012".
		/// </summary>
		public string NextBranchBankID() 
		{
			Seq seq = new Seq();
			int iVal = seq.GetNextValue("BranchBankID");
			return "BB" + iVal.ToString("0000");
		}
		public string NextBranchPropertyID() 
		{
			Seq seq = new Seq();
			int iVal = seq.GetNextValue("BranchPropertyID");
			return "BP" + iVal.ToString("0000");
		}
        /// <summary>
        /// No prefix here, only six-digit padding: 5 gives "000005".
        /// </summary>
        public string NextBranchVoucherConfigID()
        {
            Seq seq = new Seq();
            int iVal = seq.GetNextValue("BranchVoucherConfigID");
            return iVal.ToString("000000");
        }
		
		/// <summary>
		/// Returns true when no Branch row has this id, meaning the id is not yet in use.
		/// </summary>
		public bool VerifyBranchID(string id)
		{
			BranchData ds;
			using(Branchs branchs = new Branchs())
			{
				ds = branchs.LoadBranchByBranchID(id);
			}
			int count = ds.Tables["Branch"].Rows.Count;
			if(count < 1)
				return true;
			else
				return false;
		}

		public BranchData GetBranchByBranchID(string id) 
		{
			BranchData ds;
			try
			{
				using(Branchs branchs = new Branchs())
				{
					ds = branchs.LoadBranchByBranchID(id);
				}
				if(ds == null)
					ds = new BranchData();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ds;
		}
		/// <summary>
		/// Expects the branch to exist: its first Branch row supplies the CoagentID used for the
		/// second lookup.
		/// </summary>
		public CoagentData GetCoagentByBranchID(string id)
		{
			BranchData ds = GetBranchByBranchID(id);
			// A DBNull CoagentID turns into an empty string through ToString.
			string coagentID = ds.Tables["Branch"].Rows[0]["CoagentID"].ToString();
			CoagentData cds;
			try
			{
				using(Coagents coagents = new Coagents())
				{
					cds = coagents.LoadCoagentByCoagentID(coagentID);
				}
				if(cds == null)
					cds = new CoagentData();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return cds;
		}
		/// <summary>
		/// Returns every bank row linked to the branch, not one row.
		/// </summary>
		public BranchBankData GetBranchBankByBranchID(string id) 
		{
			BranchBankData ds;
			try
			{
				using(BranchBanks branchbanks = new BranchBanks())
				{
					ds = branchbanks.LoadBranchBankByCondition("WHERE BranchID='" + SqlText.Quote(id) + "'");
				}
				if(ds == null)
					ds = new BranchBankData();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ds;
		}
		public BranchPropertyData GetBranchPropertyByBranchID(string id)
		{
			BranchPropertyData ds;
			try
			{
				using(BranchPropertys branchpropertys = new BranchPropertys())
				{
					ds = branchpropertys.LoadBranchPropertyByCondition("WHERE BranchID='" + SqlText.Quote(id) + "'");
				}
				if(ds == null)
					ds = new BranchPropertyData();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ds;
		}
        /// <summary>
        /// Declared as DataSet, but a null load is still replaced by an empty
        /// BranchVoucherConfigData.
        /// </summary>
        public DataSet GetBranchVoucherConfigByBranchID(string id)
        {
            DataSet ds;
            try
            {
                using (BranchVoucherConfigs branchVoucherConfigs = new BranchVoucherConfigs())
                {
                    ds = branchVoucherConfigs.LoadBranchVoucherConfigByCondition("WHERE BranchID='" + SqlText.Quote(id) + "'");
                }
                if (ds == null)
                    ds = new BranchVoucherConfigData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ds;
        }
		public BranchBankData GetBranchBankByCondition(string condition) 
		{
			BranchBankData ds;
			try
			{
				using(BranchBanks branchbanks = new BranchBanks())
				{
					ds = branchbanks.LoadBranchBankByCondition(condition);
				}
				if(ds == null)
					ds = new BranchBankData();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ds;
		}
		public BranchPropertyData GetBranchPropertyByCondition(string condition)
		{
			BranchPropertyData ds;
			try
			{
				using(BranchPropertys branchpropertys = new BranchPropertys())
				{
					ds = branchpropertys.LoadBranchPropertyByCondition(condition);
				}
				if(ds == null)
					ds = new BranchPropertyData();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ds;
		}
		public BranchData GetBranchByCondition(string condition) 
		{
			BranchData ds;
			try
			{
				using(Branchs branchs = new Branchs())
				{
					ds = branchs.LoadBranchByCondition(condition);
				}
				if(ds == null)
					ds = new BranchData();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ds;
		}
		public BranchData QueryBranch(string queryFactor, string secuString) 
		{ 
			string strParam = " LIKE '%" + SqlText.Quote(queryFactor) + "%'";
			string strWhere = "BranchID" + strParam;
			strWhere += " OR Memo" + strParam;
			strWhere = "WHERE (" + strWhere + ")";
			
			if(secuString != null && secuString != "")
				strWhere = strWhere + " AND " + secuString;
			
			Branch branch = new Branch();
			BranchData ds = branch.GetBranchByCondition(strWhere);
			
			return ds;
		}
		/// <summary>
		/// Saves branch rows only; BranchID values come from the caller and are not generated here.
		/// </summary>
		public bool Update(DataSet branchData) 
		{
			ApplicationAssert.CheckCondition(branchData != null, "branchData can't be null", ApplicationAssert.LineNumber);
				
			try
			{
				using(Branchs branchs = new Branchs())
				{
					return branchs.UpdateBranch(branchData);
				}
				
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// Assigns missing keys and links child rows to the first branch before touching the
		/// database, then saves the four sets in one transaction. Returns true only if all four
		/// saves succeed and the commit runs; any failure or exception rolls back and returns
		/// false.
		/// </summary>
		public bool Update(DataSet coagentData, DataSet branchData, DataSet branchBankData, DataSet branchPropertyData)
		{
			ApplicationAssert.CheckCondition(coagentData != null, "coagentData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(branchData != null, "branchData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(branchBankData != null, "branchBankData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(branchPropertyData != null, "branchPropertyData can't be null", ApplicationAssert.LineNumber);
			
			// The connection is opened only inside the try below; the finally block closes and
			// disposes it on every path.
			SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction trans = null;
			
			foreach(DataRow drCoagent in coagentData.Tables["Coagent"].Rows)
			{
				if (DataRowState.Added == drCoagent.RowState)
				{
					Coagent coagentTrans = new Coagent();
					// New coagent rows take their keys from Coagent.NextCoagentID.
					drCoagent["CoagentID"] = coagentTrans.NextCoagentID();
				}
			}
			
			// Every branch row, not only new ones, receives the first coagent's CoagentID, so at
			// least one coagent row is required and the set is treated as one coagent with its
			// branches.
			foreach(DataRow drBranch in branchData.Tables["Branch"].Rows)
			{
				drBranch["CoagentID"] = coagentData.Tables["Coagent"].Rows[0]["CoagentID"];
			}
			
			foreach(DataRow drBranchBank in branchBankData.Tables["BranchBank"].Rows)
			{
				if (DataRowState.Added == drBranchBank.RowState)
				{
					drBranchBank["BranchBankID"] = NextBranchBankID();
					// New bank rows are linked to the first branch row; existing bank rows keep
					// their BranchID.
					drBranchBank["BranchID"] = branchData.Tables["Branch"].Rows[0]["BranchID"];
				}
			}
			
			foreach(DataRow drBranchProperty in branchPropertyData.Tables["BranchProperty"].Rows)
			{
				if (DataRowState.Added == drBranchProperty.RowState)
				{
					drBranchProperty["BranchPropertyID"] = NextBranchPropertyID();
					drBranchProperty["BranchID"] = branchData.Tables["Branch"].Rows[0]["BranchID"];
				}
			}
			
			using (Coagents coagentdac = new Coagents())
			using (Branchs branchdac = new Branchs())
			using (BranchBanks branchbankdac = new BranchBanks())
			using (BranchPropertys branchpropertydac = new BranchPropertys())
			{
				bool bCoagent = false;
				bool bBranch = false;
				bool bBranchBank = false;
				bool bBranchProperty = false;

				try	
				{
					conn.Open();
					trans = conn.BeginTransaction();
				
					// All four data-access calls share trans and conn, so their writes commit or
					// roll back together.
					bCoagent = coagentdac.UpdateCoagent(coagentData, trans, conn);
					bBranch = branchdac.UpdateBranch(branchData, trans, conn);
					bBranchBank = branchbankdac.UpdateBranchBank(branchBankData, trans, conn);
					bBranchProperty = branchpropertydac.UpdateBranchProperty(branchPropertyData, trans, conn);
			
					// All four saves run even if an earlier one returned false; the nested checks
					// commit only when every flag is true, and otherwise control falls through to
					// the rollback.
					if (bCoagent)
						if (bBranch)
							if (bBranchBank)
								if (bBranchProperty)
								{
									trans.Commit();
									// Changes are accepted only after the commit. After a rollback
									// the rows remain Added, so calling this method again assigns
									// fresh keys to them.
									coagentData.AcceptChanges();
									branchData.AcceptChanges();
									branchBankData.AcceptChanges();
									branchPropertyData.AcceptChanges();
									return true;
								}
					trans.Rollback();
					return false;
				}
				catch	
				{
					if (trans != null)
						trans.Rollback();
					return false;
				}
				finally
				{
					// The finally block also runs after the return statements above, so the
					// transaction and connection are released on success as well.
					if (trans != null)
						trans.Dispose();
					conn.Close();
					conn.Dispose();  
				}
			}
		}

        /// <summary>
        /// Same flow as the four-set overload, with voucher-config rows keyed and linked to the
        /// first branch and saved last in the same transaction.
        /// </summary>
        public bool Update(DataSet coagentData, DataSet branchData, DataSet branchBankData, DataSet branchPropertyData, DataSet branchVoucherConfigData)
        {
            ApplicationAssert.CheckCondition(coagentData != null, "coagentData can't be null", ApplicationAssert.LineNumber);
            ApplicationAssert.CheckCondition(branchData != null, "branchData can't be null", ApplicationAssert.LineNumber);
            ApplicationAssert.CheckCondition(branchBankData != null, "branchBankData can't be null", ApplicationAssert.LineNumber);
            ApplicationAssert.CheckCondition(branchPropertyData != null, "branchPropertyData can't be null", ApplicationAssert.LineNumber);
            ApplicationAssert.CheckCondition(branchVoucherConfigData != null, "branchVoucherConfigData can't be null", ApplicationAssert.LineNumber);

            SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString);
            SqlTransaction trans = null;

            foreach (DataRow drCoagent in coagentData.Tables["Coagent"].Rows)
            {
                if (DataRowState.Added == drCoagent.RowState)
                {
                    Coagent coagentTrans = new Coagent();
                    drCoagent["CoagentID"] = coagentTrans.NextCoagentID();
                }
            }

            foreach (DataRow drBranch in branchData.Tables["Branch"].Rows)
            {
                drBranch["CoagentID"] = coagentData.Tables["Coagent"].Rows[0]["CoagentID"];
            }

            foreach (DataRow drBranchBank in branchBankData.Tables["BranchBank"].Rows)
            {
                if (DataRowState.Added == drBranchBank.RowState)
                {
                    drBranchBank["BranchBankID"] = NextBranchBankID();
                    drBranchBank["BranchID"] = branchData.Tables["Branch"].Rows[0]["BranchID"];
                }
            }

            foreach (DataRow drBranchProperty in branchPropertyData.Tables["BranchProperty"].Rows)
            {
                if (DataRowState.Added == drBranchProperty.RowState)
                {
                    drBranchProperty["BranchPropertyID"] = NextBranchPropertyID();
                    drBranchProperty["BranchID"] = branchData.Tables["Branch"].Rows[0]["BranchID"];
                }
            }

            foreach (DataRow drBranchVoucherConfig in branchVoucherConfigData.Tables["BranchVoucherConfig"].Rows)
            {
                if (DataRowState.Added == drBranchVoucherConfig.RowState)
                {
                    // Voucher-config keys are six unprefixed digits from the
                    // "BranchVoucherConfigID" sequence.
                    drBranchVoucherConfig["BranchVoucherConfigID"] = NextBranchVoucherConfigID();
                    drBranchVoucherConfig["BranchID"] = branchData.Tables["Branch"].Rows[0]["BranchID"];
                }
            }

            using (Coagents coagentdac = new Coagents())
            using (Branchs branchdac = new Branchs())
            using (BranchBanks branchbankdac = new BranchBanks())
            using (BranchPropertys branchpropertydac = new BranchPropertys())
            using (BranchVoucherConfigs branchvoucherConfigdac = new BranchVoucherConfigs())
            {
                bool bCoagent = false;
                bool bBranch = false;
                bool bBranchBank = false;
                bool bBranchProperty = false;
                bool bBranchVoucherConfig = false;

                try
                {
                    conn.Open();
                    trans = conn.BeginTransaction();

                    bCoagent = coagentdac.UpdateCoagent(coagentData, trans, conn);
                    bBranch = branchdac.UpdateBranch(branchData, trans, conn);
                    bBranchBank = branchbankdac.UpdateBranchBank(branchBankData, trans, conn);
                    bBranchProperty = branchpropertydac.UpdateBranchProperty(branchPropertyData, trans, conn);
                    bBranchVoucherConfig = branchvoucherConfigdac.UpdateBranchVoucherConfig(branchVoucherConfigData, trans, conn);

                    // A false result from any of the five saves leads to the rollback below.
                    if (bCoagent)
                        if (bBranch)
                            if (bBranchBank)
                                if (bBranchProperty)
                                    if (bBranchVoucherConfig)
                                    {
                                        trans.Commit();
                                        coagentData.AcceptChanges();
                                        branchData.AcceptChanges();
                                        branchBankData.AcceptChanges();
                                        branchPropertyData.AcceptChanges();
                                        // Accepting the voucher-config changes only after the
                                        // commit keeps the pending rows intact when the save
                                        // fails.
                                        branchVoucherConfigData.AcceptChanges();
                                        return true;
                                    }
                    trans.Rollback();
                    return false;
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
                    conn.Close();
                    conn.Dispose();
                }
            }
        }
    }

	/// <summary>
	/// Business wrapper for bank rows on their own, outside the branch transaction.
	/// </summary>
	public class BranchBank
	{
		/// <summary>
		/// Shares the "BranchBankID" sequence and format with Branch.NextBranchBankID.
		/// </summary>
		public string NextBranchBankID() 
		{
			Seq seq = new Seq();
			int iVal = seq.GetNextValue("BranchBankID");
			return "BB" + iVal.ToString("0000");
		}
		public BranchBankData GetBranchBankByBranchBankID(string id) 
		{
			BranchBankData ds;
			try
			{
				using(BranchBanks branchbanks = new BranchBanks())
				{
					ds = branchbanks.LoadBranchBankByBranchBankID(id);
				}
				if(ds == null)
					ds = new BranchBankData();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ds;
		}
		public BranchBankData GetBranchBankByCondition(string condition) 
		{
			BranchBankData ds;
			try
			{
				using(BranchBanks branchbanks = new BranchBanks())
				{
					ds = branchbanks.LoadBranchBankByCondition(condition);
				}
				if(ds == null)
					ds = new BranchBankData();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ds;
		}
		public BranchBankData QueryBranchBank(string queryFactor, string secuString) 
		{ 
			string strParam = " LIKE '%" + SqlText.Quote(queryFactor) + "%'";
			string strWhere = "BranchBankID" + strParam;
			strWhere += " OR Memo" + strParam;
			strWhere = "WHERE (" + strWhere + ")";
			
			if(secuString != null && secuString != "")
				strWhere = strWhere + " AND " + secuString;
			
			BranchBank branchbank = new BranchBank();
			BranchBankData ds = branchbank.GetBranchBankByCondition(strWhere);
			
			return ds;
		}
		/// <summary>
		/// Assigns BranchBankID to new rows but leaves BranchID to the caller, unlike the Branch
		/// overloads that link rows to a branch.
		/// </summary>
		public bool Update(DataSet branchbankData) 
		{
			ApplicationAssert.CheckCondition(branchbankData != null, "branchbankData can't be null", ApplicationAssert.LineNumber);
				
			try
			{
				foreach(DataRow row in branchbankData.Tables["BranchBank"].Rows)
					if (DataRowState.Added == row.RowState)
						row["BranchBankID"] = NextBranchBankID();

				using(BranchBanks branchbanks = new BranchBanks())
				{
					return branchbanks.UpdateBranchBank(branchbankData);
				}				
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}

	/// <summary>
	/// Business wrapper for fee-type rows, keyed by six unprefixed digits.
	/// </summary>
	public class CFeeType
	{
		/// <summary>
		/// Pads without a prefix: 314 gives "000314".
		/// </summary>
		public string NextCFeeTypeID() 
		{
			Seq seq = new Seq();
			int iVal = seq.GetNextValue("CFeeTypeID");
			return iVal.ToString("000000");
		}
		public CFeeTypeData GetCFeeTypeByCFeeTypeID(string id) 
		{
			CFeeTypeData ds;
			try
			{
				using(CFeeTypes cfeetypes = new CFeeTypes())
				{
					ds = cfeetypes.LoadCFeeTypeByCFeeTypeID(id);
				}
				if(ds == null)
					ds = new CFeeTypeData();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ds;
		}
		public CFeeTypeData GetCFeeTypeByCondition(string condition) 
		{
			CFeeTypeData ds;
			try
			{
				using(CFeeTypes cfeetypes = new CFeeTypes())
				{
					ds = cfeetypes.LoadCFeeTypeByCondition(condition);
				}
				if(ds == null)
					ds = new CFeeTypeData();
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return ds;
		}
		/// <summary>
		/// Matches the term against CFeeTypeID and Memo, with the same quoting and optional extra
		/// condition as the other queries.
		/// </summary>
		public CFeeTypeData QueryCFeeType(string queryFactor, string secuString) 
		{ 
			string strParam = " LIKE '%" + SqlText.Quote(queryFactor) + "%'";
			string strWhere = "CFeeTypeID" + strParam;
			strWhere += " OR Memo" + strParam;
			strWhere = "WHERE (" + strWhere + ")";
			
			if(secuString != null && secuString != "")
				strWhere = strWhere + " AND " + secuString;
			
			CFeeType cfeetype = new CFeeType();
			CFeeTypeData ds = cfeetype.GetCFeeTypeByCondition(strWhere);
			
			return ds;
		}
		/// <summary>
		/// New rows get keys in table order before the save; the result is the data layer's success
		/// flag.
		/// </summary>
		public bool Update(DataSet cfeetypeData) 
		{
			ApplicationAssert.CheckCondition(cfeetypeData != null, "cfeetypeData can't be null", ApplicationAssert.LineNumber);
				
			try
			{
				foreach(DataRow row in cfeetypeData.Tables["CFeeType"].Rows)
					if (DataRowState.Added == row.RowState)
						row["CFeeTypeID"] = NextCFeeTypeID();

				using(CFeeTypes cfeetypes = new CFeeTypes())
				{
					return cfeetypes.UpdateCFeeType(cfeetypeData);
				}				
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
