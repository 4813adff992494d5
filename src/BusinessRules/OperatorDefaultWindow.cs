using DormeVan.SystemFrameworks;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using System;
using System.Data;

namespace DormeVan.BusinessRules
{
	/// <summary>
	///		Summary description for OperatorDefaultWindow.
	///		This clas maintains OperatorDefaultWindow entity
	/// </summary>
	
	public class OperatorDefaultWindow
	{
		/// <summary>
		/// get next OperatorDefaultWindowID value
		/// </summary>
		/// <returns></returns>
		public string NextOperatorDefaultWindowID()
		{
			// Sequence value 42 becomes "000042"; there is no prefix and no truncation above six
			// digits.
			return new Seq().GetNextValue("OperatorDefaultWindowID").ToString("000000");
		}
		/// <summary>
		/// get an operatordefaultwindow or empty operatordefaultwindow dataset, if operatordefaultwindow id not in the database
		/// </summary>
		/// <param name="id">operatordefaultwindow id value</param>
		/// <returns>strong typed OperatorDefaultWindowData</returns>
		public OperatorDefaultWindowData GetOperatorDefaultWindowByOperatorDefaultWindowID(string id)
		{
			OperatorDefaultWindowData operatordefaultwindowData;
			try
			{
				using (OperatorDefaultWindows operatordefaultwindows = new OperatorDefaultWindows())
				{
					operatordefaultwindowData = operatordefaultwindows.LoadOperatorDefaultWindowByOperatorDefaultWindowID(id);
				}
				
				// No matching row gives an empty OperatorDefaultWindowData rather than null.
				if (operatordefaultwindowData == null)
					operatordefaultwindowData = new OperatorDefaultWindowData();
			}
			catch (Exception e)
			{
				throw e;
			}
			
			return operatordefaultwindowData;
		}
		/// <summary>
		/// get operatordefaultwindow info by condition
		/// </summary>
		/// <param name="condition">sql condition statement</param>
		/// <returns>OperatorDefaultWindowData (strong typed)</returns>
		public OperatorDefaultWindowData GetOperatorDefaultWindowByCondition(string condition)
		{
			OperatorDefaultWindowData operatordefaultwindowData;
			try
			{
				using (OperatorDefaultWindows operatordefaultwindows = new OperatorDefaultWindows())
				{
					operatordefaultwindowData = operatordefaultwindows.LoadOperatorDefaultWindowByCondition(condition);
				}

				if (operatordefaultwindowData == null)
					operatordefaultwindowData = new OperatorDefaultWindowData();
			}
			catch (Exception e)
			{
					throw e;
			}
			
			return operatordefaultwindowData;
		}
		/// <summary>
		/// Query OperatorDefaultWindow information by some keyword
		/// </summary>
		/// <param name="queryFactor">query factor, keyword for query</param>
		/// <param name="secuString">query permmission</param>
		/// <returns></returns>
		public OperatorDefaultWindowData QueryOperatorDefaultWindow(string queryFactor,string secuString)
		{
			// Doubling single quotes keeps the keyword inside the literal; a null keyword gives
			// '%%', matching every non-null OperatorDefaultWindowID or Memo.
			string likeString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string queryCondition = "OperatorDefaultWindowID" + likeString;
			queryCondition += " OR Memo" + likeString;
			// Wrapping the OR pair lets the permission clause below restrict the whole keyword
			// match.
			queryCondition = "WHERE (" + queryCondition + ")";
			// The permission string must already be valid SQL; it is skipped when null or empty.
			if(secuString != null && secuString != "") queryCondition += " AND " + secuString;
			OperatorDefaultWindowData operatordefaultwindowData = new OperatorDefaultWindow().GetOperatorDefaultWindowByCondition(queryCondition);
			return operatordefaultwindowData;
		}
		/// <summary>
		/// update database's related records according to the dataset's changes,
		/// including insert, update and delete
		/// </summary>
		/// <param name="operatordefaultwindowData">operatordefaultwindow dataset (strong typed)</param>
		/// <returns>true -- successful, false -- failed</returns>
		public bool Update(DataSet operatordefaultwindowData)
		{
			ApplicationAssert.CheckCondition(operatordefaultwindowData != null, "operatordefaultwindowData can't be null", ApplicationAssert.LineNumber); 

			// IDs are drawn from the sequence only for rows in Added state, replacing any ID set
			// by the caller; other rows keep their keys.
			foreach(DataRow row in operatordefaultwindowData.Tables["OperatorDefaultWindow"].Rows) 
			{
				if(row.RowState == DataRowState.Added)
				{
					row["OperatorDefaultWindowID"] = NextOperatorDefaultWindowID();
				}
			}	
			
			try
			{
				using (OperatorDefaultWindows operatordefaultwindows = new OperatorDefaultWindows())
				{
					// The using block disposes the data-access object after the save result is
					// taken.
					return operatordefaultwindows.UpdateOperatorDefaultWindow(operatordefaultwindowData);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

	}
}
