/*
 * Manages add-on fee records. It issues AF-prefixed sequence IDs, loads fees by ID or by a SQL
 * condition and runs a text search. It saves fees either alone or together with sea-rate add-on
 * fee rows. Loaders return an empty SAddOnFeeData instead of null. Update2 writes one DataSet
 * without opening a transaction here, while Update opens its own connection and commits both
 * DataSets only when both writes succeed.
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
	/// <summary>
	/// Summary description for SAddOnFeeMgr.
	/// </summary>
	public class SAddOnFee
	{
		/// <summary>
		/// Puts the six-digit zero-padded sequence value after AF, so 15 gives AF000015.
		/// </summary>
		public String NextSAddOnFeeID()
		{
			Seq seq = new Seq ();
			Int32 Num = seq.GetNextValue ("SAddOnFeeID");
			String SAddOnFeeID = "AF" + Num.ToString ("000000");
			return SAddOnFeeID;
		}
		
		public SAddOnFeeData GetSAddOnFeeBySAddOnFeeID (String id)
		{
			SAddOnFeeData data;
			try
			{
				using (SAddOnFees saddonfees = new SAddOnFees ())
				{
					data=saddonfees.LoadSAddOnFeeBySAddOnFeeID (id);
				}
				if (data == null)
					data = new SAddOnFeeData ();
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}

		public SAddOnFeeData GetSAddOnFeeByCondition (String condition)
		{
			SAddOnFeeData data;
			try
			{
				using (SAddOnFees saddonfees=new SAddOnFees ())
				{
					data=saddonfees.LoadSAddOnFeeByCondition (condition);
				}
				if (data == null)
					data = new SAddOnFeeData ();
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}


		public SAddOnFeeData QuerySAddOnFee ( String queryFactor,String secuString )
		{
			// Matches the quote-doubled text anywhere in SAddOnFeeID or Memo, and the parentheses
			// keep the OR together before secuString is ANDed on. For example, abc gives WHERE
			// (SAddOnFeeID LIKE '%abc%' OR Memo LIKE '%abc%').
			String like = " LIKE '%" + (queryFactor ?? "").Replace ( "'", "''" ) + "%'";
			String condition="SAddOnFeeID"+like;
			condition += " OR Memo" + like;
			condition ="WHERE ("+condition+")";                                           
			if(secuString!=null && secuString!="")
			{
				condition+=" AND "+secuString;
			}
			SAddOnFee saddonfee=new SAddOnFee ();
			SAddOnFeeData data=saddonfee.GetSAddOnFeeByCondition (condition);
			return data;
		}	

		public bool Update2 (ref DataSet saddonfeeData)
		{
			ApplicationAssert.CheckCondition (saddonfeeData != null, "saddonfeeData can't be null", ApplicationAssert.LineNumber);
			// Only rows in the Added state get a new ID; modified and deleted rows keep the IDs
			// they already have.
			foreach( DataRow row in saddonfeeData.Tables["SAddOnFee"].Rows )  
			{
				if( DataRowState.Added == row.RowState )
				{
					row["SAddOnFeeID"]=this.NextSAddOnFeeID ();  
				}
			}


			bool result;
			try
			{
				using (SAddOnFees saddonfees = new SAddOnFees ())
				{
					result=saddonfees.UpdateSAddOnFee ( saddonfeeData );
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return result;
		}

		public bool Update ( DataSet saddonfeeData,DataSet srateseaaddonfeeData)
		{		
			ApplicationAssert.CheckCondition (saddonfeeData != null, "saddonfeeData can't be null", ApplicationAssert.LineNumber );
			ApplicationAssert.CheckCondition ( srateseaaddonfeeData != null, "srateseaaddonfeeData can't be null", ApplicationAssert.LineNumber );

			SqlConnection conn=new SqlConnection ( DormeVanConfiguration.ConnectionString );
			SqlTransaction trans=null;
			// Only SAddOnFee rows get IDs here; rows in srateseaaddonfeeData get no ID or fee link
			// from this method, so the caller must fill them.
			foreach( DataRow row in saddonfeeData.Tables["SAddOnFee"].Rows )  
			{
				if( DataRowState.Added == row.RowState )
				{
					row["SAddOnFeeID"] = this.NextSAddOnFeeID ();
				}
			}
			

			using (SAddOnFees saddonfees=new SAddOnFees ())
			{
				using (SRateSeaAddOnFees srateseaaddonfees=new SRateSeaAddOnFees ())
				{
					bool result = false;
                    bool result1 = false;                    

                    try
                    {
                        conn.Open();
                        trans = conn.BeginTransaction();

                        // Fees are written before the sea-rate rows in the same transaction, and a
                        // false result from either call rolls back both.
                        result = saddonfees.UpdateSAddOnFee(saddonfeeData, trans, conn);
                        result1 = srateseaaddonfees.UpdateSRateSeaAddOnFee(srateseaaddonfeeData, trans, conn);
                        
                        if (result
                            && result1)
                        {
                            trans.Commit();
                            // The caller's DataSets accept their changes only after the commit,
                            // which leaves the pending rows intact for another attempt if the save
                            // fails.
                            saddonfeeData.AcceptChanges();
                            srateseaaddonfeeData.AcceptChanges();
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
                        // Any exception, including a failed Open, ends in a rollback if a
                        // transaction was started and then a false return; finally closes the
                        // connection either way.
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

		/// <summary>
		/// The constructor 
		/// </summary>
		public SAddOnFee()
		{
		}

	}
}
