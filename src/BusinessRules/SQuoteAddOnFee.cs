/*
 * Reads and writes SQuoteAddOnFee rows through a SQuoteAddOnFees data-access object opened per
 * call. The two loaders return an empty SQuoteAddOnFeeData instead of null, and
 * QuerySQuoteAddOnFee builds a WHERE clause matching the term in SQuoteAddOnFeeID or Memo. Update
 * numbers added rows from the "SQuoteAddOnFeeID" sequence. SQuote.Update2 also calls
 * NextSQuoteAddOnFeeID, so both paths draw from the same counter.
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
	public class SQuoteAddOnFee
	{
		public string NextSQuoteAddOnFeeID()
		{
			Seq s = new Seq();
			// E.g. 1234 yields "001234".
			return s.GetNextValue("SQuoteAddOnFeeID").ToString("000000");
		}
		/// <summary>
		/// Get a SQuoteAddOnFeeData by ID.
		/// </summary>
		public SQuoteAddOnFeeData GetSQuoteAddOnFeeBySQuoteAddOnFeeID(string id)
		{
			SQuoteAddOnFeeData tempData;
			try
			{
				using(SQuoteAddOnFees s=new SQuoteAddOnFees())
				{
					tempData = s.LoadSQuoteAddOnFeeBySQuoteAddOnFeeID(id);
				}
				if (tempData == null)
					tempData = new SQuoteAddOnFeeData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return tempData;
		}
		/// <summary>
		/// Get a SQuoteAddOnFeeData by condition.
		/// </summary>
		/// <param name="condition">a sql clause. (start with "WHERE")</param>
		public SQuoteAddOnFeeData GetSQuoteAddOnFeeByCondition(string condition)
		{
			SQuoteAddOnFeeData tempData;
			try
			{
				using(SQuoteAddOnFees r=new SQuoteAddOnFees())
				{
					tempData =r.LoadSQuoteAddOnFeeByCondition(condition);
				}
				if (tempData == null)
					tempData = new SQuoteAddOnFeeData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return tempData;
		}
		public SQuoteAddOnFeeData QuerySQuoteAddOnFee(string queryFactor, string secuString)
		{
			string clause =" LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string s = "SQuoteAddOnFeeID" + clause;
			
			s += " OR Memo" + clause;
			
			s = "WHERE (" + s + ")";
			
			// With secuString "X=1" and term abc the final clause is WHERE (SQuoteAddOnFeeID LIKE
			// '%abc%' OR Memo LIKE '%abc%') AND X=1.
			if(secuString!=null && secuString!="")
				s += " AND " + secuString;
			
			SQuoteAddOnFeeData sQuoteAddOnFeeData = new SQuoteAddOnFee().GetSQuoteAddOnFeeByCondition(s);
			return sQuoteAddOnFeeData;
		}
		public bool Update(DataSet squoteaddonfeeData)
		{
			ApplicationAssert.CheckCondition(squoteaddonfeeData != null, "squoteaddonfeeData can't be null", ApplicationAssert.LineNumber);
			foreach(DataRow dr in squoteaddonfeeData.Tables["SQuoteAddOnFee"].Rows)
			{
				// Each Added row consumes one sequence value; Modified and Deleted rows are left
				// as they are.
				if(dr.RowState==DataRowState.Added)
					dr["SQuoteAddOnFeeID"] = NextSQuoteAddOnFeeID();
			}
			try
			{
				using(SQuoteAddOnFees s=new SQuoteAddOnFees())
				{
					return s.UpdateSQuoteAddOnFee(squoteaddonfeeData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
