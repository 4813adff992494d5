using DormeVan.SystemFrameworks;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.Common;
using System.Data;
using System;
using System.Data.SqlClient;

namespace DormeVan.BusinessRules
{
	/// <summary>
	/// Operator entity. This class maintains the Operator entity
	/// </summary>
	
	public class Operator
	{
		/// <summary>
		/// get unique OperatorRoleID value
		/// </summary>
		/// <returns></returns>
		private string NextOperatorRoleID()
		{
			// Padded to four digits: 42 gives "OR0042".
			int tmp = new Seq().GetNextValue("OperatorRoleID");
			return "OR" + tmp.ToString("0000");
		}	
		/// <summary>
		/// verify if the operatorID is valid.
		/// duplicated? 
		/// </summary>
		/// <param name="id">operatorID</param>
		/// <returns>true: effective 
		/// false: conflicted</returns>
		public bool VerifyOpertorID(string id)
		{
			OperatorData operatorData;
			using (Operators operators = new Operators())
			{
				operatorData = operators.LoadOperatorByOperatorID(id);
			}
			// Returns true when no operator has this ID, meaning the ID is free to use.
			if (operatorData.Tables["Operator"].Rows.Count < 1) 
				return true;
			else
				return false;
		}
		/// <summary>
		/// For login: verify the operator identity according to its account.
		/// </summary>
		/// <param name="userName">the operator's userName(ID)</param>
		/// <param name="passwd">the operator's password</param>
		/// <returns>true: successful  
		/// false: failed</returns>
		public bool VerifyAccount(string userName, string passwd)
		{
			OperatorData operatorData;
			using (Operators operators = new Operators())
			{
				operatorData = operators.LoadOperatorByOperatorID(userName);
			}
			// An unknown user is rejected the same way as a wrong password.
			if (operatorData.Tables["Operator"].Rows.Count < 1) return false;

			DataRow row = operatorData.Tables["Operator"].Rows[0];
			string oriCipher = GHelper.GetDBString(row["PasswdHash"]);
			string salt = GHelper.GetDBString(row["PasswdSalt"]);		
			// The salt is prepended to the password before hashing. With salt "ab" and password
			// "pw", the hash of "abpw" is compared. PasswdHash must have been produced in the same
			// order, or every login fails.
			string cipher = GHelper.HashString(salt + passwd);

			// The computed hash must equal the stored hash exactly.
			if (string.Compare(oriCipher, cipher) != 0) return false;

			return true;
		}
		/// <summary>
		/// Get operator or empty operator dataset if operator not in the database
		/// </summary>
		/// <param name="id">the unique effetive operatorID</param>
		/// <returns>strong typed operatorData</returns>
		public OperatorData GetOperatorByOperatorID(string id)
		{
			OperatorData operatorData;
			try
			{
				using (Operators operators = new Operators())
				{
					operatorData = operators.LoadOperatorByOperatorID(id);
				}
				
				if (operatorData == null)
					operatorData = new OperatorData();
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return operatorData;
		}
		/// <summary>
		/// get operatorRoleData (strong typed)
		/// </summary>
		/// <param name="id">operatorid</param>
		/// <returns>operatorRoleData</returns>
		public OperatorRoleData GetOperatorRoleByOperatorID(string id)
		{
			OperatorRoleData operatorRoleData;
			try
			{
				using (OperatorRoles operatorRoles = new OperatorRoles())
				{
					// Quotes are doubled; a null ID becomes OperatorID=''.
					operatorRoleData = operatorRoles.LoadOperatorRoleByCondition(
						"WHERE OperatorID='" + (id ?? "").Replace("'", "''") + "'");
				}
				
				if (operatorRoleData == null)
					operatorRoleData = new OperatorRoleData();
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return operatorRoleData;
		}
		/// <summary>
		/// get an operator info with condition
		/// </summary>
		/// <param name="condition">condition</param>
		/// <returns>a strong typed operatorData</returns>
		public OperatorData GetOperatorByCondition(string condition)
		{
			OperatorData operatorData;
			try
			{
				using (Operators operators = new Operators())
				{
					operatorData = operators.LoadOperatorByCondition(condition);
				}

				if (operatorData == null)
					operatorData = new OperatorData();
			}
			catch (Exception e)
			{
					throw e;
			}
			
			return operatorData;
		}
		/// <summary>
		/// query an operator dataset
		/// </summary>
		/// <param name="queryFactor">key word from OperatorID and Memo</param>
		/// <param name="secuString">security option string for query</param>
		/// <returns>a strong typed operatorData</returns>
		public OperatorData QueryOperator (string queryFactor, string secuString)
		{
			string likeString = " LIKE '%"+(queryFactor ?? "").Replace("'", "''")+"%'";
			string queryCondition = "OperatorID" + likeString;
			queryCondition += " OR Memo" + likeString;
			queryCondition = "WHERE (" + queryCondition + ")";
			if(secuString!=null && secuString!="")	queryCondition += " AND " + secuString;
			OperatorData operatorData = new Operator().GetOperatorByCondition(queryCondition);			
			return operatorData;
		}
		/// <summary>
		/// update dataset into database
		/// </summary>
		/// <param name="operatorData">operator dataset</param>
		/// <returns>true -- successful, false -- failed</returns>
		public bool Update(DataSet operatorData)
		{
			ApplicationAssert.CheckCondition(operatorData != null, 
				"operatorData can't be null", ApplicationAssert.LineNumber);
			
			try
			{
				using (Operators operators = new Operators())
				{
					return operators.UpdateOperator(operatorData);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		/// <summary>
		/// update OperatorData and OperatorRoleData and OperatorDefaultWindowData
		/// </summary>
		/// <param name="operatorData"> it must has only one row</param>
		/// <param name="operatorRoleData"></param>
		/// <returns></returns>
		public bool Update(DataSet operatorData, DataSet operatorRoleData, DataSet operatorDefaultWindowData)
		{
			ApplicationAssert.CheckCondition(operatorData != null, 
				"operatorData can't be null", ApplicationAssert.LineNumber);
			// Exactly one operator row is required because added role rows take their OperatorID
			// from row 0.
			ApplicationAssert.CheckCondition(operatorData.Tables["Operator"].Rows.Count == 1,
				"operatorData row count must be 1", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(operatorDefaultWindowData != null, 
				"operatorDefaultWindowData can't be null", ApplicationAssert.LineNumber);
            
			SqlConnection conn 
				= new SqlConnection (DormeVanConfiguration.ConnectionString);
			SqlTransaction trans = null;
			
			//handle server table's generated keys
			foreach (DataRow row in operatorRoleData.Tables["OperatorRole"].Rows) 
			{
				if(row.RowState == DataRowState.Added)
				{
					// New role rows get a generated key and are linked to the operator being
					// saved, including a new operator.
					row["OperatorRoleID"] = NextOperatorRoleID();
					row["OperatorID"] = operatorData.Tables["Operator"].Rows[0]["OperatorID"]; //reference the new operatorid
				}
			}
			// This table is addressed by index rather than by name.
			foreach (DataRow row in operatorDefaultWindowData.Tables[0].Rows)
			{
				if(row.RowState == DataRowState.Added)
				{
					row["OperatorDefaultWindowID"] = new OperatorDefaultWindow().NextOperatorDefaultWindowID();
				}
			}

			using (Operators operators = new Operators())
			using (OperatorRoles operatorRoles = new OperatorRoles())
			using (OperatorDefaultWindows operatorDefaultWindows = new OperatorDefaultWindows())
			{
				bool success=false;

				try
				{
					conn.Open ();
					trans = conn.BeginTransaction();

					// All three updates run on one transaction. With &=, every update runs even
					// after a false result, and the method commits only if all three succeed.
					success = operators.UpdateOperator(operatorData,trans,conn);
					success &= operatorRoles.UpdateOperatorRole(operatorRoleData,trans,conn);
					success &= operatorDefaultWindows.UpdateOperatorDefaultWindow(operatorDefaultWindowData,trans,conn);

					if (success)
					{
						trans.Commit();
						operatorData.AcceptChanges();
						operatorRoleData.AcceptChanges();
						operatorDefaultWindowData.AcceptChanges();
						return true;
					}
				
					trans.Rollback();
					return false;
				}
				catch
				{
					// Exceptions are reported as false rather than rethrown.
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
}
