/*
 * Reads and writes SRateSeaDetail rows through a SRateSeaDetails data-access object opened per
 * call. Lookups return an empty SRateSeaDetailData rather than null, and QuerySRateSeaDetail turns
 * a search term into a WHERE clause over SRateSeaDetailID and Memo. Update numbers added rows from
 * the "SRateSeaDetailID" sequence. It does not touch add-on fee rows; SRateSea.Update2 is the path
 * that renumbers details and relinks their fees together.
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
	public class SRateSeaDetail
	{
		public string NextSRateSeaDetailID()
		{
			Seq s = new Seq();
			// E.g. 120 gives "000120".
			return s.GetNextValue("SRateSeaDetailID").ToString("000000");
		}
		/// <summary>
		/// Get a SRateSeaDetailData by ID.
		/// </summary>
		public SRateSeaDetailData GetSRateSeaDetailBySRateSeaDetailID(string id)
		{
			SRateSeaDetailData tempData;
			try
			{
				using(SRateSeaDetails s=new SRateSeaDetails())
				{
					tempData = s.LoadSRateSeaDetailBySRateSeaDetailID(id);
				}
				// A null load becomes an empty object, so callers never receive null.
				if (tempData == null)
					tempData = new SRateSeaDetailData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return tempData;
		}
		/// <summary>
		/// Get a SRateSeaDetailData by condition.
		/// </summary>
		/// <param name="condition">a sql clause. (start with "WHERE")</param>
		public SRateSeaDetailData GetSRateSeaDetailByCondition(string condition)
		{
			SRateSeaDetailData tempData;
			try
			{
				using(SRateSeaDetails r=new SRateSeaDetails())
				{
					tempData =r.LoadSRateSeaDetailByCondition(condition);
				}
				if (tempData == null)
					tempData = new SRateSeaDetailData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return tempData;
		}
		public SRateSeaDetailData QuerySRateSeaDetail(string queryFactor, string secuString)
		{
			string clause =" LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string s = "SRateSeaDetailID" + clause;
			
			s += " OR Memo" + clause;
			
			s = "WHERE (" + s + ")";
			
			// Without a security condition the clause ends after the closing parenthesis.
			if(secuString!=null && secuString!="")
				s += " AND " + secuString;
			
			SRateSeaDetailData sRateSeaDetailData = new SRateSeaDetail().GetSRateSeaDetailByCondition(s);
			return sRateSeaDetailData;
		}
		public bool Update(DataSet srateseadetailData)
		{
			ApplicationAssert.CheckCondition(srateseadetailData != null, "srateseadetailData can't be null", ApplicationAssert.LineNumber);
			foreach(DataRow dr in srateseadetailData.Tables["SRateSeaDetail"].Rows)
			{
				// A new ID here does not update add-on fee rows that still carry the detail's old
				// ID.
				if(dr.RowState==DataRowState.Added)
					dr["SRateSeaDetailID"] = NextSRateSeaDetailID();
			}
			try
			{
				using(SRateSeaDetails r=new SRateSeaDetails())
				{
					return r.UpdateSRateSeaDetail(srateseadetailData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
