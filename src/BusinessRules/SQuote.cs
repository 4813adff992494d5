/*
 * Handles SQuote records and, in Update2, saves a quote DataSet together with its SQuoteAddOnFee
 * rows as one database transaction. Single-table reads and Update use a SQuotes object per call,
 * return an empty SQuoteData instead of null, and take sequence IDs for added rows. Update2 opens
 * its own connection from DormeVanConfiguration.ConnectionString and shares the transaction with
 * both data-access objects. It commits only when both report success.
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
	public class SQuote
	{
		public string NextSQuoteID()
		{
			Seq s = new Seq();
			return s.GetNextValue("SQuoteID").ToString("000000");
		}
		/// <summary>
		/// Get a SQuoteData by ID.
		/// </summary>
		public SQuoteData GetSQuoteBySQuoteID(string id)
		{
			SQuoteData tempData;
			try
			{
				using(SQuotes s=new SQuotes())
				{
					tempData = s.LoadSQuoteBySQuoteID(id);
				}
				if (tempData == null)
					tempData = new SQuoteData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return tempData;
		}
		/// <summary>
		/// Get a SQuoteData by condition.
		/// </summary>
		/// <param name="condition">a sql clause. (start with "WHERE")</param>
		public SQuoteData GetSQuoteByCondition(string condition)
		{
			SQuoteData tempData;
			try
			{
				using(SQuotes r=new SQuotes())
				{
					tempData =r.LoadSQuoteByCondition(condition);
				}
				if (tempData == null)
					tempData = new SQuoteData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return tempData;
		}
		public SQuoteData QuerySQuote(string queryFactor, string secuString)
		{
			string clause =" LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string s = "SQuoteID" + clause;
			
			s += " OR Memo" + clause;
			
			s = "WHERE (" + s + ")";
			
			if(secuString!=null && secuString!="")
				s += " AND " + secuString;
			
			SQuoteData sQuoteData = new SQuote().GetSQuoteByCondition(s);
			return sQuoteData;
		}
		public bool Update(DataSet squoteData)
		{
			ApplicationAssert.CheckCondition(squoteData != null, "squoteData can't be null", ApplicationAssert.LineNumber);
			// Only rows of the SQuote table are renumbered here; other tables in the DataSet get
			// no new IDs.
			foreach(DataRow dr in squoteData.Tables["SQuote"].Rows)
			{
				if(dr.RowState==DataRowState.Added)
					dr["SQuoteID"] = NextSQuoteID();
			}
			bool r;
			try
			{
				using(SQuotes s=new SQuotes())
				{
					r=s.UpdateSQuote(squoteData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return r;
		}
		/// <summary>
		/// Update SQuote and SQuoteAddOnFee.
		/// </summary>
		/// <param name="squoteData">Data to Update</param>
		/// <param name="squoteaddonfeeData">Data to Update</param>
		public bool Update2(DataSet squoteData, ref DataSet squoteaddonfeeData)
		{
			ApplicationAssert.CheckCondition(null!=squoteData, "squoteData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(null!=squoteaddonfeeData, "squoteaddonfeeData can't be null", ApplicationAssert.LineNumber);
			
			SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction trans = null;
			
			// Only fee rows get new IDs; added quote rows go to the data layer with whatever
			// SQuoteID they already hold. The IDs are taken before the transaction opens and stay
			// in the rows even if it rolls back.
			foreach(DataRow dr in squoteaddonfeeData.Tables["SQuoteAddOnFee"].Rows)
				if(dr.RowState==DataRowState.Added)
					dr["SQuoteAddOnFeeID"] = new SQuoteAddOnFee().NextSQuoteAddOnFeeID();
								
			bool flag;
			
			using(SQuotes r=new SQuotes())
			{
				using(SQuoteAddOnFees f=new SQuoteAddOnFees())
				{
					flag = false;
					try
					{
						conn.Open();
						trans = conn.BeginTransaction();
						
						flag = r.UpdateSQuote(squoteData,trans, conn);
						// &= on bools evaluates both sides, so the fee update still runs when the
						// quote update returned false; the combined flag then forces a rollback.
						flag &= f.UpdateSQuoteAddOnFee(squoteaddonfeeData,trans, conn);
						
						if(flag)
						{
							trans.Commit();
							// AcceptChanges runs only after Commit, so on rollback both DataSets
							// keep their pending row states and can be submitted again.
							squoteData.AcceptChanges();
							squoteaddonfeeData.AcceptChanges();
							return true;
						}
						else
						{							
							trans.Rollback();
							return false;
						}
					}
					catch
					{
						// Any exception is swallowed and reported as false; trans is still null if
						// Open or BeginTransaction threw, so there is nothing to roll back.
						if (trans != null)
							trans.Rollback();
						return false;
					}
					finally
					{
						if (trans != null)
							trans.Dispose();
						conn.Close();
						conn.Dispose();
					}
				}
			}
		}
	}
}
