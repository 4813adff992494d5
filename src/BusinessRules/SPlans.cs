/*
 * Reads and writes SPlans records through a SPlanss data-access object created and disposed per
 * call. GetSPlansBySPlansID and GetSPlansByCondition replace a null load with an empty SPlansData.
 * QuerySPlans turns a search term into a WHERE clause over SPlansID and Memo, and Update assigns
 * IDs from the "SPlansID" sequence to added rows before saving.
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
	public class SPlans
	{
		public string NextSPlansID()
		{
			Seq s = new Seq();
			return s.GetNextValue("SPlansID").ToString("000000");
		}
		/// <summary>
		/// Get a SPlansData by ID.
		/// </summary>
		public SPlansData GetSPlansBySPlansID(string id)
		{
			SPlansData tempData;
			try
			{
				using(SPlanss s=new SPlanss())
				{
					tempData = s.LoadSPlansBySPlansID(id);
				}
				if (tempData == null)
					tempData = new SPlansData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return tempData;
		}
		/// <summary>
		/// Get a SPlansData by condition.
		/// </summary>
		/// <param name="condition">a sql clause. (start with "WHERE")</param>
		public SPlansData GetSPlansByCondition(string condition)
		{
			SPlansData tempData;
			try
			{
				using(SPlanss r=new SPlanss())
				{
					tempData =r.LoadSPlansByCondition(condition);
				}
				if (tempData == null)
					tempData = new SPlansData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return tempData;
		}
		public SPlansData QuerySPlans(string queryFactor, string secuString)
		{
			// Doubling quotes keeps the term inside the LIKE literal; "a'b" becomes '%a''b%'.
			string clause =" LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string s = "SPlansID" + clause;
			
			s += " OR Memo" + clause;
			
			s = "WHERE (" + s + ")";
			
			if(secuString!=null && secuString!="")
				s += " AND " + secuString;
			
			SPlansData sPlansData = new SPlans().GetSPlansByCondition(s);
			return sPlansData;
		}
		public bool Update(ref DataSet splansData)
		{
			ApplicationAssert.CheckCondition(splansData != null, "splansData can't be null", ApplicationAssert.LineNumber);
			// New IDs are written into the caller's own rows, so after the call the caller's
			// DataSet already shows them.
			foreach(DataRow dr in splansData.Tables["SPlans"].Rows)
			{
				if(dr.RowState==DataRowState.Added)
					dr["SPlansID"] = NextSPlansID();
			}
			try
			{
				// Exceptions from the data layer reach the caller; a false return comes from
				// UpdateSPlans itself.
				using(SPlanss r=new SPlanss())
				{
					return r.UpdateSPlans(ref splansData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
