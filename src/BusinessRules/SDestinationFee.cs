/*
 * Manages destination fees and their detail rows. It issues six-digit fee IDs, loads and searches
 * fees, and saves fees together with their details. Update links each new fee to the detail row
 * with the same Destination by giving that row the fee's ID and a fresh detail ID. It then writes
 * both DataSets in one SQL transaction, choosing the write order from the state of the first
 * detail row, and commits only when both writes succeed.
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
	/// Summary description for SDestinationFeeMgr.
	/// </summary>
	public class SDestinationFee
	{
		/// <summary>
		/// Zero-pads the SDestinationFeeID sequence value to six digits with no prefix, so 8 gives
		/// 000008.
		/// </summary>
		public  String NextSDestinationFeeID() 
		{
			Seq seq = new Seq ();
			Int32 Num = seq.GetNextValue ("SDestinationFeeID");
			String sDestinationFeeID = Num.ToString ("000000");
			return sDestinationFeeID;
		}
		
		public SDestinationFeeData GetSDestinationFeeBySDestinationFeeID (String id)
		{
			SDestinationFeeData data;
			try
			{
				using (SDestinationFees sdestinationfees = new SDestinationFees ())
				{
					data=sdestinationfees.LoadSDestinationFeeBySDestinationFeeID (id);
				}
				if (data == null)
					data = new SDestinationFeeData ();
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}

		public SDestinationFeeData GetSDestinationFeeByCondition (String condition)
		{
			SDestinationFeeData data;
			try
			{
				using (SDestinationFees sdestinationfees=new SDestinationFees ())
				{
					data=sdestinationfees.LoadSDestinationFeeByCondition (condition);
				}
				if (data == null)
					data = new SDestinationFeeData ();
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}

		public SDestinationFeeData QuerySDestinationFee ( String queryFactor,String secuString )
		{
			String like = " LIKE '%" + (queryFactor ?? "").Replace ( "'", "''" ) + "%'";
			String condition="SDestinationFeeID"+like;
			condition += " OR Memo" + like;
			condition ="WHERE ("+condition+")";                                           
			if(secuString!=null && secuString!="")
			{
				condition+=" AND "+secuString;
			}
			SDestinationFee sdestinationfee=new SDestinationFee ();
			SDestinationFeeData data=sdestinationfee.GetSDestinationFeeByCondition (condition);
			return data;
		}	

		public bool Update ( DataSet sdestinationfeeData,DataSet sdestinationfeedetailData )
		{		
			ApplicationAssert.CheckCondition ( sdestinationfeeData != null, "sdestinationfeeData can't be null", ApplicationAssert.LineNumber );
			ApplicationAssert.CheckCondition ( sdestinationfeedetailData != null, "sdestinationfeedetailData can't be null", ApplicationAssert.LineNumber );
			

			SqlConnection conn=new SqlConnection ( DormeVanConfiguration.ConnectionString );
			SqlTransaction trans=null;
			foreach( DataRow row in sdestinationfeeData.Tables["SDestinationFee"].Rows ) 
			{
				if( DataRowState.Added == row.RowState )
				{
					row["SDestinationFeeID"]=this.NextSDestinationFeeID ();

					// Builds a DataTable.Select filter on Destination with single quotes doubled,
					// so a Destination of St. John's gives Destination='St. John''s'.
					String filter="Destination='"+row["Destination"].ToString ().Replace ( "'", "''" )+"'";
					DataRow[] detailRows=sdestinationfeedetailData.Tables [ "SDestinationFeeDetail" ].Select ( filter );
					// Only the first matching detail row is linked and further matches are left
					// untouched; with no match, detailRows[0] throws before any database work.
					detailRows [ 0 ] [ "SDestinationFeeID" ] = row [ "SDestinationFeeID" ];
					detailRows [ 0 ] [ "SDestinationFeeDetailID" ] = new SDestinationFeeDetail ().NextSDestinationFeeDetailID ();
				}
			}

			using (SDestinationFees sdestinationfees=new SDestinationFees ())
			{
				using (SDestinationFeeDetails sdestinationfeedetails=new SDestinationFeeDetails ())
				{
					bool result = false;
                    bool result1 = false;

                    try
                    {
                        conn.Open();
                        trans = conn.BeginTransaction();
                        DataRow row1;

                        // Only Rows[0] of the detail table decides the order; an empty detail
                        // table throws here, and the catch turns that into a false return.
                        row1 = sdestinationfeedetailData.Tables["SDestinationFeeDetail"].Rows[0];
                        if (row1.RowState == DataRowState.Deleted)
                        {
                            // When that row is being deleted, details are written first, so a
                            // detail row is removed before the fee it points to. Otherwise fees
                            // are written first, so a new fee exists before its detail.
                            result1 = sdestinationfeedetails.UpdateSDestinationFeeDetail(sdestinationfeedetailData, trans, conn);
                            result = sdestinationfees.UpdateSDestinationFee(sdestinationfeeData, trans, conn);
                        }
                        else
                        {
                            result = sdestinationfees.UpdateSDestinationFee(sdestinationfeeData, trans, conn);
                            result1 = sdestinationfeedetails.UpdateSDestinationFeeDetail(sdestinationfeedetailData, trans, conn);
                        }

                        if (result
                            && result1)
                        {
                            trans.Commit();
                            // Both DataSets accept their changes only after the commit; on a
                            // rollback the rows keep the IDs and states set above.
                            sdestinationfeeData.AcceptChanges();
                            sdestinationfeedetailData.AcceptChanges();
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
                        // The exception is not rethrown, so the caller only sees false, and the
                        // finally block closes the connection.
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
		public SDestinationFee()
		{
		}
	}
}
