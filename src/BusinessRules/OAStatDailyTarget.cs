using DormeVan.SystemFrameworks;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using System;
using System.Data;

namespace DormeVan.BusinessRules
{
	/// <summary>
	///		Summary description for OAStatDailyTarget.
	///		This clas maintains OAStatDailyTarget entity
	/// </summary>
	
	public class OAStatDailyTarget
	{
		/// <summary>
		/// get next OAStatDailyTargetID value
		/// </summary>
		/// <returns></returns>
		public string NextOAStatDailyTargetID()
		{
			// Unlike Notice IDs there is no prefix: sequence value 42 becomes "000042", and values
			// above 999999 keep all their digits.
			return new Seq().GetNextValue("OAStatDailyTargetID").ToString("000000");
		}
		/// <summary>
		/// get an oastatdailytarget or empty oastatdailytarget dataset, if oastatdailytarget id not in the database
		/// </summary>
		/// <param name="id">oastatdailytarget id value</param>
		/// <returns>strong typed OAStatDailyTargetData</returns>
		public OAStatDailyTargetData GetOAStatDailyTargetByOAStatDailyTargetID(string id)
		{
			OAStatDailyTargetData oastatdailytargetData;
			try
			{
				using (OAStatDailyTargets oastatdailytargets = new OAStatDailyTargets())
				{
					oastatdailytargetData = oastatdailytargets.LoadOAStatDailyTargetByOAStatDailyTargetID(id);
				}
				
				// No match yields an empty typed dataset instead of null.
				if (oastatdailytargetData == null)
					oastatdailytargetData = new OAStatDailyTargetData();
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return oastatdailytargetData;
		}
		/// <summary>
		/// get oastatdailytarget info by condition
		/// </summary>
		/// <param name="condition">sql condition statement</param>
		/// <returns>OAStatDailyTargetData (strong typed)</returns>
		public OAStatDailyTargetData GetOAStatDailyTargetByCondition(string condition)
		{
			OAStatDailyTargetData oastatdailytargetData;
			try
			{
				using (OAStatDailyTargets oastatdailytargets = new OAStatDailyTargets())
				{
					oastatdailytargetData = oastatdailytargets.LoadOAStatDailyTargetByCondition(condition);
				}

				if (oastatdailytargetData == null)
					oastatdailytargetData = new OAStatDailyTargetData();
			}
			catch (Exception e)
			{
					throw e;
			}
			
			return oastatdailytargetData;
		}
		/// <summary>
		/// Query OAStatDailyTarget information by some keyword
		/// </summary>
		/// <param name="queryFactor">query factor, keyword for query</param>
		/// <param name="secuString">query permmission</param>
		/// <returns></returns>
		public OAStatDailyTargetData QueryOAStatDailyTarget(string queryFactor,string secuString)
		{
			// Doubling single quotes keeps the keyword inside the literal; a null keyword gives
			// '%%' and matches every non-null OAStatDailyTargetID or Memo.
			string likeString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string queryCondition = "OAStatDailyTargetID" + likeString;
			queryCondition += " OR Memo" + likeString;
			// Grouping the OR pair makes the appended permission clause apply to both columns.
			queryCondition = "WHERE (" + queryCondition + ")";
			// Null or empty permission text adds no restriction; otherwise it is used as written.
			if(secuString != null && secuString != "") queryCondition += " AND " + secuString;
			OAStatDailyTargetData oastatdailytargetData = new OAStatDailyTarget().GetOAStatDailyTargetByCondition(queryCondition);
			return oastatdailytargetData;
		}
		/// <summary>
		/// update database's related records according to the dataset's changes,
		/// including insert, update and delete
		/// </summary>
		/// <param name="oastatdailytargetData">oastatdailytarget dataset (strong typed)</param>
		/// <returns>true -- successful, false -- failed</returns>
		public bool Update(DataSet oastatdailytargetData)
		{
			ApplicationAssert.CheckCondition(oastatdailytargetData != null, "oastatdailytargetData can't be null", ApplicationAssert.LineNumber); 

			// Each Added row receives a new ID here, overwriting any ID the caller supplied; other
			// row states are left alone.
			foreach(DataRow row in oastatdailytargetData.Tables["OAStatDailyTarget"].Rows) 
			{
				if(row.RowState == DataRowState.Added)
				{
					row["OAStatDailyTargetID"] = NextOAStatDailyTargetID();
				}
			}	
			
			try
			{
				using (OAStatDailyTargets oastatdailytargets = new OAStatDailyTargets())
				{
					return oastatdailytargets.UpdateOAStatDailyTarget(oastatdailytargetData);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

	}
}
