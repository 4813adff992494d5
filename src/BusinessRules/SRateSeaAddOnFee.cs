/*
 * Reads and writes SRateSeaAddOnFee rows through a SRateSeaAddOnFees data-access object opened per
 * call. Lookups return an empty SRateSeaAddOnFeeData instead of null, and QuerySRateSeaAddOnFee
 * builds a LIKE clause over SRateSeaAddOnFeeID and Memo. Update numbers added rows from the
 * "SRateSeaAddOnFeeID" sequence. SRateSea.Update2 and Update3 call NextSRateSeaAddOnFeeID too, so
 * standalone and combined saves share one counter.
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
	public class SRateSeaAddOnFee
	{
		public string NextSRateSeaAddOnFeeID()
		{
			Seq s = new Seq();
			// E.g. 9 gives "000009"; larger values are never truncated.
			return s.GetNextValue("SRateSeaAddOnFeeID").ToString("000000");
		}
		/// <summary>
		/// Get a SRateSeaAddOnFeeData by ID.
		/// </summary>
		public SRateSeaAddOnFeeData GetSRateSeaAddOnFeeBySRateSeaAddOnFeeID(string id)
		{
			SRateSeaAddOnFeeData tempData;
			try
			{
				using(SRateSeaAddOnFees s=new SRateSeaAddOnFees())
				{
					tempData = s.LoadSRateSeaAddOnFeeBySRateSeaAddOnFeeID(id);
				}
				if (tempData == null)
					tempData = new SRateSeaAddOnFeeData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return tempData;
		}
		/// <summary>
		/// Get a SRateSeaAddOnFeeData by condition.
		/// </summary>
		/// <param name="condition">a sql clause. (start with "WHERE")</param>
		public SRateSeaAddOnFeeData GetSRateSeaAddOnFeeByCondition(string condition)
		{
			SRateSeaAddOnFeeData tempData;
			try
			{
				using(SRateSeaAddOnFees r=new SRateSeaAddOnFees())
				{
					tempData =r.LoadSRateSeaAddOnFeeByCondition(condition);
				}
				if (tempData == null)
					tempData = new SRateSeaAddOnFeeData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return tempData;
		}
		public SRateSeaAddOnFeeData QuerySRateSeaAddOnFee(string queryFactor, string secuString)
		{
			// The term is escaped by doubling quotes; secuString below is not, so it must already
			// be a valid SQL condition.
			string clause =" LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string s = "SRateSeaAddOnFeeID" + clause;
			
			s += " OR Memo" + clause;
			
			s = "WHERE (" + s + ")";
			
			if(secuString!=null && secuString!="")
				s += " AND " + secuString;
			
			SRateSeaAddOnFeeData sRateSeaAddOnFeeData = new SRateSeaAddOnFee().GetSRateSeaAddOnFeeByCondition(s);
			return sRateSeaAddOnFeeData;
		}
		public bool Update(DataSet srateseaaddonfeeData)
		{
			ApplicationAssert.CheckCondition(srateseaaddonfeeData != null, "srateseaaddonfeeData can't be null", ApplicationAssert.LineNumber);
			// The rows must sit in a table named SRateSeaAddOnFee; only Added rows are renumbered.
			foreach(DataRow dr in srateseaaddonfeeData.Tables["SRateSeaAddOnFee"].Rows)
			{
				if(dr.RowState==DataRowState.Added)
					dr["SRateSeaAddOnFeeID"] = NextSRateSeaAddOnFeeID();
			}
			try
			{
				using(SRateSeaAddOnFees r=new SRateSeaAddOnFees())
				{
					return r.UpdateSRateSeaAddOnFee(srateseaaddonfeeData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
