/*
 * Business rules for consol file records: zero-padded IDs come from a named sequence, reads go
 * through a short-lived ConsolFiles data-access object, searches become a WHERE clause over the ID
 * and Memo columns, and saves stamp IDs on new rows first.
 */
using System;
using System.Data;
using DormeVan.DataAccess;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.SystemFrameworks;

namespace DormeVan.BusinessRules
{
	/// <summary>
	/// Summary description for ConsolFile.
	/// </summary>
	public class ConsolFile
	{
		/// <summary>
		/// Pads the "ConsolFileID" sequence value to at least six digits, so 42 becomes "000042";
		/// larger values keep every digit.
		/// </summary>
		public string NextConsolFileID()
		{
			Seq seq = new Seq();
			long next = seq.GetNextValue("ConsolFileID");
			return next.ToString("000000");
		}

		public ConsolFileData GetConsolFileByConsolFileID(string id)
		{
			ConsolFileData consolFileData;
			try
			{
				using (ConsolFiles consolFiles = new ConsolFiles())
				{
					consolFileData = consolFiles.LoadConsolFileByConsolFileID(id);
				}
				// An empty data object replaces a null load result, so callers never receive null.
				if( consolFileData == null ) consolFileData = new ConsolFileData();
			}
			catch (Exception e)
			{
				throw e;
			}
			return consolFileData;
		}
		
		public ConsolFileData GetConsolFileByCondition(string condition)
		{
			ConsolFileData consolFileData;
			try
			{
				using (ConsolFiles consolFiles = new ConsolFiles())
				{
					consolFileData = consolFiles.LoadConsolFileByCondition(condition);
				}
				if( consolFileData == null ) consolFileData = new ConsolFileData();
			}
			catch (Exception e)
			{
				throw e;
			}
			return consolFileData;
		}

		public ConsolFileData QueryConsolFile(string queryFactor, string secuString)
		{
			// Single quotes are doubled so the term stays inside the literal: O'Neil gives
			// '%O''Neil%'; a null term gives '%%'.
			string sLike = " LIKE '%" + (queryFactor == null ? "" : queryFactor.Replace("'", "''")) + "%'"; 
			string sCondition = "ConsolFileID" + sLike;
			sCondition += " OR " + "Memo" + sLike;
			sCondition = "WHERE (" + sCondition + ")";
			if (secuString != null && secuString != "")
				sCondition += " AND " + secuString;
			ConsolFileData consolFileData = new ConsolFile().GetConsolFileByCondition(sCondition);
			return consolFileData;
		}

		public bool Update(ref DataSet consolfileData)
		{
			ApplicationAssert.CheckCondition(consolfileData != null, "consolfileData can't be null", ApplicationAssert.LineNumber);

			// Only rows in the Added state get a new ID, one sequence value each, written into the
			// caller's DataSet before the save.
			foreach (DataRow dataRow in consolfileData.Tables[ConsolFileData.CONSOLFILE_TABLE].Rows)
			{
				if (DataRowState.Added == dataRow.RowState)
					dataRow[ConsolFileData.CONSOLFILEID_FIELD] = this.NextConsolFileID();
			}
			
			bool result;
			try
			{
				using (ConsolFiles consolfiles = new ConsolFiles())
				{
					result = consolfiles.UpdateConsolFile(consolfileData);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return result;
		}
	}
}
