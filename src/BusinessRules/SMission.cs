/*
 * Reads and writes SMission records through the SMissions data-access object, which is created and
 * disposed inside each call. Both lookups return an empty SMissionData rather than null, and
 * QuerySMission feeds a LIKE search over SMissionID and Memo into GetSMissionByCondition. Update
 * gives each newly added row an ID from the "SMissionID" sequence before saving.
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
	public class SMission
	{
		/// <summary>
		/// Pads the next sequence value to six digits, e.g. 42 becomes "000042"; a value above
		/// 999999 keeps all its digits.
		/// </summary>
		public string NextSMissionID()
		{
			Seq s = new Seq();
			return s.GetNextValue("SMissionID").ToString("000000");
		}
		/// <summary>
		/// Get a SMissionData by ID.
		/// </summary>
		public SMissionData GetSMissionBySMissionID(string id)
		{
			SMissionData tempData;
			try
			{
				using(SMissions r=new SMissions())
				{
					tempData = r.LoadSMissionBySMissionID(id);
				}
				if (tempData == null)
					tempData = new SMissionData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return tempData;
		}
		/// <summary>
		/// Get a SMissionData by condition.
		/// </summary>
		/// <param name="condition">a sql clause. (start with "WHERE")</param>
		public SMissionData GetSMissionByCondition(string condition)
		{
			SMissionData tempData;
			try
			{
				using(SMissions r=new SMissions())
				{
					tempData =r.LoadSMissionByCondition(condition);
				}
				if (tempData == null)
					tempData = new SMissionData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return tempData;
		}
		public SMissionData QuerySMission(string queryFactor, string secuString)
		{
			// Single quotes are doubled so the text stays inside the literal: O'Neil yields LIKE
			// '%O''Neil%', and a null factor yields '%%'.
			string clause =" LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string s = "SMissionID" + clause;
			
			s += " OR Memo" + clause;
			
			// The parentheses keep the OR pair together, so an appended secuString restricts both
			// matches.
			s = "WHERE (" + s + ")";
			
			if(secuString!=null && secuString!="")
				s += " AND " + secuString;
			
			SMissionData sMissionData = new SMission().GetSMissionByCondition(s);
			return sMissionData;
		}
		public bool Update(ref DataSet smissionData)
		{
			ApplicationAssert.CheckCondition(smissionData != null, "smissionData can't be null", ApplicationAssert.LineNumber);
			foreach(DataRow dr in smissionData.Tables["SMission"].Rows)
			{
				// Only Added rows get a new ID, one sequence value each; other rows keep theirs.
				if(dr.RowState==DataRowState.Added)
					dr["SMissionID"] = NextSMissionID();
			}
			try
			{
				using(SMissions r=new SMissions())
				{
					return r.UpdateSMission(ref smissionData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
