using DormeVan.SystemFrameworks;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using System;
using System.Data;

namespace DormeVan.BusinessRules
{
	/// <summary>
	///		Summary description for OperatorRole.
	///		This clas maintains OperatorRole entity
	/// </summary>
	public class OperatorRole
	{
		/// <summary>
		/// get an operatorrole or empty operatorrole dataset, if operatorrole id not in the database
		/// </summary>
		/// <param name="id">operatorrole id value</param>
		/// <returns>strong typed OperatorRoleData</returns>
		public OperatorRoleData GetOperatorRoleByOperatorRoleID(string id)
		{
			OperatorRoleData operatorroleData;
			try
			{
				using (OperatorRoles operatorroles = new OperatorRoles())
				{
					operatorroleData = operatorroles.LoadOperatorRoleByOperatorRoleID(id);
				}
				
				// Callers always receive a dataset, empty when the ID is not found.
				if (operatorroleData == null)
					operatorroleData = new OperatorRoleData();
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return operatorroleData;
		}
		/// <summary>
		/// get operatorrole info by condition
		/// </summary>
		/// <param name="condition">sql condition statement</param>
		/// <returns>OperatorRoleData (strong typed)</returns>
		public OperatorRoleData GetOperatorRoleByCondition(string condition)
		{
			OperatorRoleData operatorroleData;
			try
			{
				using (OperatorRoles operatorroles = new OperatorRoles())
				{
					operatorroleData = operatorroles.LoadOperatorRoleByCondition(condition);
				}

				if (operatorroleData == null)
					operatorroleData = new OperatorRoleData();
			}
			catch (Exception e)
			{
					throw e;
			}
			
			return operatorroleData;
		}
		/// <summary>
		/// Query OperatorRole information by some keyword
		/// </summary>
		/// <param name="queryFactor">query factor, keyword for query</param>
		/// <param name="secuString">query permmission</param>
		/// <returns></returns>
		public OperatorRoleData QueryOperatorRole(string queryFactor,string secuString)
		{
			// Single quotes are doubled; a null keyword becomes '%%' and matches every non-null
			// OperatorRoleID or Memo.
			string likeString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string queryCondition = "OperatorRoleID" + likeString;
			queryCondition += " OR Memo" + likeString;
			// The parentheses make the permission clause restrict both the ID and Memo tests.
			queryCondition = "WHERE (" + queryCondition + ")";
			// The permission text is appended unchanged, and only when it is not null or empty.
			if(secuString != null && secuString != "") queryCondition += " AND " + secuString;
			OperatorRoleData operatorroleData = new OperatorRole().GetOperatorRoleByCondition(queryCondition);
			return operatorroleData;
		}
		/// <summary>
		/// update database's related records according to the dataset's changes,
		/// including insert, update and delete
		/// </summary>
		/// <param name="operatorroleData">operatorrole dataset (strong typed)</param>
		/// <returns>true -- successful, false -- failed</returns>
		public bool Update(DataSet operatorroleData)
		{
			// Unlike the other entities, no IDs are generated here; added rows are saved with
			// whatever keys they already carry.
			ApplicationAssert.CheckCondition(operatorroleData != null, "operatorroleData can't be null", ApplicationAssert.LineNumber); 
			
			try
			{
				using (OperatorRoles operatorroles = new OperatorRoles())
				{
					return operatorroles.UpdateOperatorRole(operatorroleData);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
