using DormeVan.SystemFrameworks;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using System;
using System.Data;

namespace DormeVan.BusinessRules
{
	/// <summary>
	///		Summary description for OAStatDaily.
	///		This clas maintains OAStatDaily entity
	/// </summary>
	
	public class OAStatDaily
	{
		/// <summary>
		/// get next OAStatDailyID value
		/// </summary>
		/// <returns></returns>
		public string NextOAStatDailyID()
		{
			// No prefix is added: 42 gives "000042".
			return new Seq().GetNextValue("OAStatDailyID").ToString("000000");
		}
		/// <summary>
		/// get an oastatdaily or empty oastatdaily dataset, if oastatdaily id not in the database
		/// </summary>
		/// <param name="id">oastatdaily id value</param>
		/// <returns>strong typed OAStatDailyData</returns>
		public OAStatDailyData GetOAStatDailyByOAStatDailyID(string id)
		{
			OAStatDailyData oastatdailyData;
			try
			{
				using (OAStatDailys oastatdailys = new OAStatDailys())
				{
					oastatdailyData = oastatdailys.LoadOAStatDailyByOAStatDailyID(id);
				}
				
				// A missing record yields an empty OAStatDailyData rather than null.
				if (oastatdailyData == null)
					oastatdailyData = new OAStatDailyData();
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return oastatdailyData;
		}
		/// <summary>
		/// get oastatdaily info by condition
		/// </summary>
		/// <param name="condition">sql condition statement</param>
		/// <returns>OAStatDailyData (strong typed)</returns>
		public OAStatDailyData GetOAStatDailyByCondition(string condition)
		{
			OAStatDailyData oastatdailyData;
			try
			{
				using (OAStatDailys oastatdailys = new OAStatDailys())
				{
					oastatdailyData = oastatdailys.LoadOAStatDailyByCondition(condition);
				}

				if (oastatdailyData == null)
					oastatdailyData = new OAStatDailyData();
			}
			catch (Exception e)
			{
					throw e;
			}
			
			return oastatdailyData;
		}
		/// <summary>
		/// Query OAStatDaily information by some keyword
		/// </summary>
		/// <param name="queryFactor">query factor, keyword for query</param>
		/// <param name="secuString">query permmission</param>
		/// <returns></returns>
		public OAStatDailyData QueryOAStatDaily(string queryFactor,string secuString)
		{
			// Quotes are doubled to keep the factor inside the literal; a null factor matches
			// every row.
			string likeString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string queryCondition = "OAStatDailyID" + likeString;
			queryCondition += " OR Memo" + likeString;
			queryCondition = "WHERE (" + queryCondition + ")";
			if(secuString != null && secuString != "") queryCondition += " AND " + secuString;
			OAStatDailyData oastatdailyData = new OAStatDaily().GetOAStatDailyByCondition(queryCondition);
			return oastatdailyData;
		}
		/// <summary>
		/// update database's related records according to the dataset's changes,
		/// including insert, update and delete
		/// </summary>
		/// <param name="oastatdailyData">oastatdaily dataset (strong typed)</param>
		/// <returns>true -- successful, false -- failed</returns>
		public bool Update(DataSet oastatdailyData)
		{
			ApplicationAssert.CheckCondition(oastatdailyData != null, "oastatdailyData can't be null", ApplicationAssert.LineNumber); 

			// Only added rows get a new ID; existing rows keep theirs.
			foreach(DataRow row in oastatdailyData.Tables["OAStatDaily"].Rows) 
			{
				if(row.RowState == DataRowState.Added)
				{
					row["OAStatDailyID"] = NextOAStatDailyID();
				}
			}	
			
			try
			{
				using (OAStatDailys oastatdailys = new OAStatDailys())
				{
					return oastatdailys.UpdateOAStatDaily(oastatdailyData);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

        /// <summary>
		/// update database's related records according to the dataset's changes,
		/// including insert, update and delete
		/// </summary>
		/// <param name="oastatdailyData">oastatdaily dataset (strong typed)</param>
		/// <returns>true -- successful, false -- failed</returns>
		public bool Update(ref DataSet oastatdailyData, ref DataSet oastatdailytargetData)
		{
			ApplicationAssert.CheckCondition(oastatdailyData != null, "oastatdailyData can't be null", ApplicationAssert.LineNumber); 
			ApplicationAssert.CheckCondition(oastatdailytargetData != null, "oastatdailytargetData can't be null", ApplicationAssert.LineNumber); 

			System.Data.SqlClient.SqlConnection conn 
				= new System.Data.SqlClient.SqlConnection (DormeVanConfiguration.ConnectionString);
			System.Data.SqlClient.SqlTransaction trans = null;
			
			foreach(DataRow row in oastatdailyData.Tables["OAStatDaily"].Rows) 
			{
				if(row.RowState == DataRowState.Added)
				{
					row["OAStatDailyID"] = NextOAStatDailyID();
				}
			}

			foreach(DataRow row in oastatdailytargetData.Tables["OAStatDailyTarget"].Rows) 
			{
				if(row.RowState == DataRowState.Added)
				{
					row["OAStatDailyTargetID"] = new OAStatDailyTarget().NextOAStatDailyTargetID();
					// Added target rows copy the ID of daily row 0. The loop above must run first
					// so that ID is already generated. An empty OAStatDaily table throws here.
					row["OAStatDailyID"] = oastatdailyData.Tables["OAStatDaily"].Rows[0]["OAStatDailyID"];		
				}				
			}
			using (OAStatDailys oastatdailys = new OAStatDailys())
			using (OAStatDailyTargets oastatdailytargets = new OAStatDailyTargets())
			{
				bool success = false,success1=false;
			
				try
				{
					conn.Open();
					trans = conn.BeginTransaction();

					// Both updates run before either result is checked, inside one transaction.
					success = oastatdailys.UpdateOAStatDaily(oastatdailyData,trans,conn);	
			
					success1 = oastatdailytargets.UpdateOAStatDailyTarget(oastatdailytargetData,trans,conn);	
			
					
					// The transaction commits only when both updates succeed; every other path
					// falls through to the rollback.
					if (success)
					{
						if(success1)
						{
							trans.Commit();
							oastatdailyData.AcceptChanges();
							oastatdailytargetData.AcceptChanges();
							return true;
						}
					}

					trans.Rollback();
					return false;
				}
				catch
				{
					// Exceptions are reported as false rather than rethrown.
					if (trans != null)
						trans.Rollback();
					conn.Close();
					return false;
				}
				finally
				{
					conn.Close();
				}
			}
		}
	}
}
