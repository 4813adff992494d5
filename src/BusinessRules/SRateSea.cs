/*
 * Manages SRateSea rate records alone or together with their detail and add-on fee rows. Reads and
 * Update follow the per-call data-access pattern of the other rule classes. Update2 and Update3
 * each open a connection, share one transaction across the data-access objects, and commit only if
 * every write reports success, accepting DataSet changes only after the commit. Update2 also
 * renumbers new detail rows and carries the new IDs into the add-on fee rows that point at them,
 * so children stay attached to their parent.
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
	public class SRateSea
	{
		public string NextSRateSeaID()
		{
			Seq s = new Seq();
			return s.GetNextValue("SRateSeaID").ToString("000000");
		}
		/// <summary>
		/// Get a SRateSeaData by ID.
		/// </summary>
		public SRateSeaData GetSRateSeaBySRateSeaID(string id)
		{
			SRateSeaData tempData;
			try
			{
				using(SRateSeas s=new SRateSeas())
				{
					tempData = s.LoadSRateSeaBySRateSeaID(id);
				}
				if (tempData == null)
					tempData = new SRateSeaData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return tempData;
		}
		/// <summary>
		/// Get a SRateSeaData by condition.
		/// </summary>
		/// <param name="condition">a sql clause. (start with "WHERE")</param>
		public SRateSeaData GetSRateSeaByCondition(string condition)
		{
			SRateSeaData tempData;
			try
			{
				using(SRateSeas r=new SRateSeas())
				{
					tempData =r.LoadSRateSeaByCondition(condition);
				}
				if (tempData == null)
					tempData = new SRateSeaData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return tempData;
		}
		public SRateSeaData QuerySRateSea(string queryFactor, string secuString)
		{
			string clause =" LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string s = "SRateSeaID" + clause;
			
			s += " OR Memo" + clause;
			
			s = "WHERE (" + s + ")";
			
			if(secuString!=null && secuString!="")
				s += " AND " + secuString;
			
			SRateSeaData sRateSeaData = new SRateSea().GetSRateSeaByCondition(s);
			return sRateSeaData;
		}
		public bool Update(DataSet srateseaData)
		{
			ApplicationAssert.CheckCondition(srateseaData != null, "srateseaData can't be null", ApplicationAssert.LineNumber);
			foreach(DataRow dr in srateseaData.Tables["SRateSea"].Rows)
			{
				if(dr.RowState==DataRowState.Added)
					dr["SRateSeaID"] = NextSRateSeaID();
			}
			try
			{
				using(SRateSeas r=new SRateSeas())
				{
					return r.UpdateSRateSea(srateseaData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		public bool Update2(DataSet sRateSeaData, DataSet sRateSeaDetailData, DataSet sRateSeaAddonFeeData)
		{
			ApplicationAssert.CheckCondition(null!=sRateSeaData, "sRateSeaData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(null!=sRateSeaDetailData, "sRateSeaDetailData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(null!=sRateSeaAddonFeeData, "sRateSeaAddonFeeData can't be null", ApplicationAssert.LineNumber);
			
			SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction trans = null;

			// Detail rows must be renumbered before fee IDs are assigned and before any write,
			// because fee rows are matched on the old detail ID. Update2 reads Tables[0] of each
			// DataSet rather than a named table, and assigns no IDs to added SRateSea rows.
			foreach(DataRow dr in sRateSeaDetailData.Tables[0].Rows)
			{
				if(dr.RowState==DataRowState.Added)
				{
					string newSRateSeaDetailID = new SRateSeaDetail().NextSRateSeaDetailID();
					string oldSRateSeaDetailID = GHelper.GetDBString(dr["SRateSeaDetailID"]);
					dr["SRateSeaDetailID"] = newSRateSeaDetailID;
					//将addonfee里所有等于oldSRateSeaDetailID的改成newSRateSeaDetailID
					DataRow[] drs = sRateSeaAddonFeeData.Tables[0].Select("SRateSeaDetailID='" + oldSRateSeaDetailID + "'");
					foreach(DataRow r in drs)
						r["SRateSeaDetailID"] = newSRateSeaDetailID;
				}
			}			
			foreach(DataRow dr in sRateSeaAddonFeeData.Tables[0].Rows)
			{
				// Fee rows get their own IDs after their detail links are settled; each Added fee
				// row consumes one SRateSeaAddOnFeeID value.
				if(dr.RowState==DataRowState.Added)
					dr["SRateSeaAddOnFeeID"] = new SRateSeaAddOnFee().NextSRateSeaAddOnFeeID();
			}
			
			using(SRateSeas r=new SRateSeas())
			{
				using(SRateSeaDetails s=new SRateSeaDetails())
				{
					using(SRateSeaAddOnFees f=new SRateSeaAddOnFees())
					{
						bool flag = false;
						try
						{
							conn.Open();
							trans = conn.BeginTransaction();

							// Writes run in the order rate, detail, fee on the same connection and
							// transaction; &= still runs later writes after a false, and any false
							// leads to rollback.
							flag = r.UpdateSRateSea(sRateSeaData, trans, conn);
							flag &= s.UpdateSRateSeaDetail(sRateSeaDetailData, trans, conn);
                            flag &= f.UpdateSRateSeaAddOnFee(sRateSeaAddonFeeData, trans, conn);
							
							if(flag)
							{
								trans.Commit();
								// Changes are accepted only after Commit, so a rolled-back call
								// leaves all three DataSets with their pending row states, though
								// the new IDs remain in the rows.
								sRateSeaData.AcceptChanges();
								sRateSeaDetailData.AcceptChanges();
								sRateSeaAddonFeeData.AcceptChanges();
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
							// Exceptions are swallowed; the caller sees only false.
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
		/// <summary>
		/// Update sratesea and sRateSeaAddOnFee.
		/// </summary>
		/// <param name="srateseaData">Data to Update</param>
		/// <param name="srateseaaddonfeeData">Data to Update</param>
        public bool Update3(ref DataSet srateseaData, ref DataSet srateseaaddonfeeData)
		{
			ApplicationAssert.CheckCondition(null!=srateseaData, "scustomerData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(null!=srateseaaddonfeeData, "srateseaaddonfeeData can't be null", ApplicationAssert.LineNumber);

			SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction trans = null;

			// Unlike Update2, Update3 assigns IDs to added SRateSea rows but leaves the detail
			// links in the fee rows as they are.
			foreach(DataRow dr in srateseaData.Tables["SRateSea"].Rows)
			{
				if(dr.RowState==DataRowState.Added)
					dr["SRateSeaID"] = NextSRateSeaID();
			}
			foreach(DataRow dr in srateseaaddonfeeData.Tables["SRateSeaAddOnFee"].Rows)
			{
				if(dr.RowState==DataRowState.Added)
					dr["SRateSeaAddOnFeeID"] = new SRateSeaAddOnFee().NextSRateSeaAddOnFeeID();
			}
						
			using(SRateSeas r=new SRateSeas())
			{
				using(SRateSeaAddOnFees f=new SRateSeaAddOnFees())
				{
					bool flag1 = false, flag2=false;
					try
					{
						conn.Open();
						trans = conn.BeginTransaction();
						
						flag1 = r.UpdateSRateSea(srateseaData, trans, conn);
						flag2 = f.UpdateSRateSeaAddOnFee(srateseaaddonfeeData,trans, conn);
						
						// Both writes have already run; commit happens only when both flags are
						// true, and every other path falls through to the rollback below.
						if(flag1)
						{
							if(flag2)
							{
								trans.Commit();
								srateseaData.AcceptChanges();
								srateseaaddonfeeData.AcceptChanges();
								return true;
							}
						}
						trans.Rollback();
						return false;
					}
					catch
					{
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
