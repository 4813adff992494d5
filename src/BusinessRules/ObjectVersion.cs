using DormeVan.SystemFrameworks;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using System;
using System.Data;

namespace DormeVan.BusinessRules
{
	/// <summary>
	///		Summary description for ObjectVersion.
	///		This clas maintains ObjectVersion entity
	/// </summary>
	
	public class ObjectVersion
	{
		/// <summary>
		/// get next ObjectVersionID value
		/// </summary>
		/// <returns></returns>
		public string NextObjectVersionID()
		{
			// Sequence value 7 becomes "000007"; the result has no letter prefix.
			return new Seq().GetNextValue("ObjectVersionID").ToString("000000");
		}
		/// <summary>
		/// get an objectversion or empty objectversion dataset, if objectversion id not in the database
		/// </summary>
		/// <param name="id">objectversion id value</param>
		/// <returns>strong typed ObjectVersionData</returns>
		public ObjectVersionData GetObjectVersionByObjectVersionID(string id)
		{
			ObjectVersionData objectversionData;
			try
			{
				using (ObjectVersions objectversions = new ObjectVersions())
				{
					objectversionData = objectversions.LoadObjectVersionByObjectVersionID(id);
				}
				
				// Callers always get a dataset back, empty when the ID is not found.
				if (objectversionData == null)
					objectversionData = new ObjectVersionData();
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return objectversionData;
		}
		/// <summary>
		/// get objectversion info by condition
		/// </summary>
		/// <param name="condition">sql condition statement</param>
		/// <returns>ObjectVersionData (strong typed)</returns>
		public ObjectVersionData GetObjectVersionByCondition(string condition)
		{
			ObjectVersionData objectversionData;
			try
			{
				using (ObjectVersions objectversions = new ObjectVersions())
				{
					objectversionData = objectversions.LoadObjectVersionByCondition(condition);
				}

				if (objectversionData == null)
					objectversionData = new ObjectVersionData();
			}
			catch (Exception e)
			{
					throw e;
			}
			
			return objectversionData;
		}
		/// <summary>
		/// Query ObjectVersion information by some keyword
		/// </summary>
		/// <param name="queryFactor">query factor, keyword for query</param>
		/// <param name="secuString">query permmission</param>
		/// <returns></returns>
		public ObjectVersionData QueryObjectVersion(string queryFactor,string secuString)
		{
			// Quotes are doubled so the keyword cannot close the literal; a null keyword matches
			// any non-null ObjectVersionID or Memo.
			string likeString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string queryCondition = "ObjectVersionID" + likeString;
			queryCondition += " OR Memo" + likeString;
			// Without these parentheses the permission clause would bind only to the Memo test.
			queryCondition = "WHERE (" + queryCondition + ")";
			// The permission condition is used verbatim and only when non-empty.
			if(secuString != null && secuString != "") queryCondition += " AND " + secuString;
			ObjectVersionData objectversionData = new ObjectVersion().GetObjectVersionByCondition(queryCondition);
			return objectversionData;
		}
		/// <summary>
		/// update database's related records according to the dataset's changes,
		/// including insert, update and delete
		/// </summary>
		/// <param name="objectversionData">objectversion dataset (strong typed)</param>
		/// <returns>true -- successful, false -- failed</returns>
		public bool Update(DataSet objectversionData)
		{
			ApplicationAssert.CheckCondition(objectversionData != null, "objectversionData can't be null", ApplicationAssert.LineNumber); 

			// New rows get their ObjectVersionID just before saving; modified and deleted rows
			// keep their existing keys.
			foreach(DataRow row in objectversionData.Tables["ObjectVersion"].Rows) 
			{
				if(row.RowState == DataRowState.Added)
				{
					row["ObjectVersionID"] = NextObjectVersionID();
				}
			}	
			
			try
			{
				using (ObjectVersions objectversions = new ObjectVersions())
				{
					return objectversions.UpdateObjectVersion(objectversionData);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

	}
}
