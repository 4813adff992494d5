using DormeVan.SystemFrameworks;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using System;
using System.Data;

namespace DormeVan.BusinessRules
{
	/// <summary>
	///		Summary description for OfficialFile.
	///		This clas maintains OfficialFile entity
	/// </summary>
	
	public class OfficialFile
	{
		/// <summary>
		/// get next OfficialFileID value
		/// </summary>
		/// <returns></returns>
		public string NextOfficialFileID()
		{
			// Sequence value 123 becomes "000123"; values of a million or more gain a seventh
			// digit.
			return new Seq().GetNextValue("OfficialFileID").ToString("000000");
		}
		/// <summary>
		/// get an officialfile or empty officialfile dataset, if officialfile id not in the database
		/// </summary>
		/// <param name="id">officialfile id value</param>
		/// <returns>strong typed OfficialFileData</returns>
		public OfficialFileData GetOfficialFileByOfficialFileID(string id)
		{
			OfficialFileData officialfileData;
			try
			{
				using (OfficialFiles officialfiles = new OfficialFiles())
				{
					officialfileData = officialfiles.LoadOfficialFileByOfficialFileID(id);
				}
				
				// An empty OfficialFileData replaces a null result, so callers need no null check.
				if (officialfileData == null)
					officialfileData = new OfficialFileData();
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return officialfileData;
		}
		/// <summary>
		/// get officialfile info by condition
		/// </summary>
		/// <param name="condition">sql condition statement</param>
		/// <returns>OfficialFileData (strong typed)</returns>
		public OfficialFileData GetOfficialFileByCondition(string condition)
		{
			OfficialFileData officialfileData;
			try
			{
				using (OfficialFiles officialfiles = new OfficialFiles())
				{
					officialfileData = officialfiles.LoadOfficialFileByCondition(condition);
				}

				if (officialfileData == null)
					officialfileData = new OfficialFileData();
			}
			catch (Exception e)
			{
					throw e;
			}
			
			return officialfileData;
		}
		/// <summary>
		/// Query OfficialFile information by some keyword
		/// </summary>
		/// <param name="queryFactor">query factor, keyword for query</param>
		/// <param name="secuString">query permmission</param>
		/// <returns></returns>
		public OfficialFileData QueryOfficialFile(string queryFactor,string secuString)
		{
			// Single quotes are doubled; a null keyword turns into '%%' and matches all non-null
			// OfficialFileID or Memo values.
			string likeString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string queryCondition = "OfficialFileID" + likeString;
			queryCondition += " OR Memo" + likeString;
			// The parentheses keep the permission clause applying to both OR branches.
			queryCondition = "WHERE (" + queryCondition + ")";
			// Null or empty permission text leaves the search unrestricted.
			if(secuString != null && secuString != "") queryCondition += " AND " + secuString;
			OfficialFileData officialfileData = new OfficialFile().GetOfficialFileByCondition(queryCondition);
			return officialfileData;
		}
		/// <summary>
		/// update database's related records according to the dataset's changes,
		/// including insert, update and delete
		/// </summary>
		/// <param name="officialfileData">officialfile dataset (strong typed)</param>
		/// <returns>true -- successful, false -- failed</returns>
		public bool Update(DataSet officialfileData)
		{
			ApplicationAssert.CheckCondition(officialfileData != null, "officialfileData can't be null", ApplicationAssert.LineNumber); 

			// Only Added rows are given IDs, and any caller-set OfficialFileID on them is
			// overwritten.
			foreach(DataRow row in officialfileData.Tables["OfficialFile"].Rows) 
			{
				if(row.RowState == DataRowState.Added)
				{
					row["OfficialFileID"] = NextOfficialFileID();
				}
			}	
			
			try
			{
				using (OfficialFiles officialfiles = new OfficialFiles())
				{
					return officialfiles.UpdateOfficialFile(officialfileData);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

	}
}
