/*
 * Reads and writes SRateLCL records through a SRateLCLs data-access object created and disposed in
 * each call. Loads by ID or WHERE clause return an empty SRateLCLData when nothing comes back.
 * QuerySRateLCL builds a LIKE clause over SRateLCLID and Memo, and Update gives added rows IDs
 * from the "SRateLCLID" sequence before saving.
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
	public class SRateLCL
	{
		public string NextSRateLCLID()
		{
			Seq s = new Seq();
			// Zero-padded to six digits: 305 gives "000305".
			return s.GetNextValue("SRateLCLID").ToString("000000");
		}
		/// <summary>
		/// Get a SRateLCLData by ID.
		/// </summary>
		public SRateLCLData GetSRateLCLBySRateLCLID(string id)
		{
			SRateLCLData tempData;
			try
			{
				using(SRateLCLs s=new SRateLCLs())
				{
					tempData = s.LoadSRateLCLBySRateLCLID(id);
				}
				if (tempData == null)
					tempData = new SRateLCLData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return tempData;
		}
		/// <summary>
		/// Get a SRateLCLData by condition.
		/// </summary>
		/// <param name="condition">a sql clause. (start with "WHERE")</param>
		public SRateLCLData GetSRateLCLByCondition(string condition)
		{
			SRateLCLData tempData;
			try
			{
				using(SRateLCLs r=new SRateLCLs())
				{
					tempData =r.LoadSRateLCLByCondition(condition);
				}
				if (tempData == null)
					tempData = new SRateLCLData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return tempData;
		}
		public SRateLCLData QuerySRateLCL(string queryFactor, string secuString)
		{
			// A null or empty term gives LIKE '%%', which matches every row whose column is not
			// NULL.
			string clause =" LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string s = "SRateLCLID" + clause;
			
			s += " OR Memo" + clause;
			
			s = "WHERE (" + s + ")";
			
			if(secuString!=null && secuString!="")
				s += " AND " + secuString;
			
			SRateLCLData sRateLCLData = new SRateLCL().GetSRateLCLByCondition(s);
			return sRateLCLData;
		}
		/// <summary>
		/// The DataSet is taken by ref but only its rows change: new IDs are written into the
		/// caller's Added rows before UpdateSRateLCL sees them.
		/// </summary>
		public bool Update(ref DataSet sratelclData)
		{
			ApplicationAssert.CheckCondition(sratelclData != null, "sratelclData can't be null", ApplicationAssert.LineNumber);
			foreach(DataRow dr in sratelclData.Tables["SRateLCL"].Rows)
			{
				if(dr.RowState==DataRowState.Added)
					dr["SRateLCLID"] = NextSRateLCLID();
			}
			try
			{
				using(SRateLCLs r=new SRateLCLs())
				{
					return r.UpdateSRateLCL(sratelclData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
