/*
 * Reads and writes SOpportunity records through a SOpportunitys data-access object opened per
 * call. Lookups by ID or by WHERE clause return an empty SOpportunityData when the loader gives
 * null. QuerySOpportunity builds that clause from a search term over SOpportunityID and Memo.
 * Update numbers new rows from the "SOpportunityID" sequence before passing the DataSet on.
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
	public class SOpportunity
	{
		public string NextSOpportunityID()
		{
			Seq s = new Seq();
			// Six-digit zero-padded text, e.g. 7 gives "000007".
			return s.GetNextValue("SOpportunityID").ToString("000000");
		}
		/// <summary>
		/// Get a SOpportunityData by ID.
		/// </summary>
		public SOpportunityData GetSOpportunityBySOpportunityID(string id)
		{
			SOpportunityData tempData;
			try
			{
				using(SOpportunitys s=new SOpportunitys())
				{
					tempData = s.LoadSOpportunityBySOpportunityID(id);
				}
				// The null check runs after the data-access object is disposed, so callers never
				// receive null.
				if (tempData == null)
					tempData = new SOpportunityData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return tempData;
		}
		/// <summary>
		/// Get a SOpportunityData by condition.
		/// </summary>
		/// <param name="condition">a sql clause. (start with "WHERE")</param>
		public SOpportunityData GetSOpportunityByCondition(string condition)
		{
			SOpportunityData tempData;
			try
			{
				using(SOpportunitys r=new SOpportunitys())
				{
					tempData =r.LoadSOpportunityByCondition(condition);
				}
				if (tempData == null)
					tempData = new SOpportunityData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return tempData;
		}
		public SOpportunityData QuerySOpportunity(string queryFactor, string secuString)
		{
			string clause =" LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string s = "SOpportunityID" + clause;
			
			s += " OR Memo" + clause;
			
			s = "WHERE (" + s + ")";
			
			// secuString is appended as it stands; an empty or null value adds no restriction.
			if(secuString!=null && secuString!="")
				s += " AND " + secuString;
			
			SOpportunityData sOpportunityData = new SOpportunity().GetSOpportunityByCondition(s);
			return sOpportunityData;
		}
		public bool Update(ref DataSet sopportunityData)
		{
			ApplicationAssert.CheckCondition(sopportunityData != null, "sopportunityData can't be null", ApplicationAssert.LineNumber);
			// The table must be named SOpportunity; if it is absent the indexer returns null and
			// the loop throws.
			foreach(DataRow dr in sopportunityData.Tables["SOpportunity"].Rows)
			{
				if(dr.RowState==DataRowState.Added)
					dr["SOpportunityID"] = NextSOpportunityID();
			}
			bool r;
			try
			{
				using(SOpportunitys s=new SOpportunitys())
				{
					// r carries the data layer's success flag out of the using block to the return
					// below.
					r=s.UpdateSOpportunity(sopportunityData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return r;
		}
	}
}
