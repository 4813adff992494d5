/*
 * Manages customer activity records. It issues six-digit sequence IDs, loads activities by ID or
 * SQL condition, searches SCustomerActivityID and Memo, and saves a DataSet through
 * SCustomerActivitys. Update and Update2 do the same work: each stamps IDs on new rows and returns
 * the data-access call's result, and only Update takes the DataSet by ref. Loaders return an empty
 * SCustomerActivityData in place of null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks;

namespace DormeVan.BusinessRules
{
	/// <summary>
	/// Summary description for SCustomerActivityMgr.
	/// </summary>
	public class SCustomerActivity
	{
		/// <summary>
		/// Zero-pads the SCustomerActivityID sequence value to six digits with no prefix, so 4
		/// gives 000004.
		/// </summary>
		public  String NextSCustomerActivityID() 
		{
			Seq seq = new Seq ();
			Int32 Num = seq.GetNextValue ("SCustomerActivityID");
			String sCustomeractivityID = Num.ToString ("000000");
			return sCustomeractivityID;
		}
		
		public SCustomerActivityData GetSCustomerActivityBySCustomerActivityID (String id)
		{
			SCustomerActivityData data;
			try
			{
				using (SCustomerActivitys scustomeractivitys = new SCustomerActivitys ())
				{
					data=scustomeractivitys.LoadSCustomerActivityBySCustomerActivityID (id);
				}
				if (data == null)
					data = new SCustomerActivityData ();
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}

		public SCustomerActivityData GetSCustomerActivityByCondition (String condition)
		{
			SCustomerActivityData data;
			try
			{
				using (SCustomerActivitys scustomeractivitys=new SCustomerActivitys ())
				{
					data=scustomeractivitys.LoadSCustomerActivityByCondition (condition);
				}
				if (data == null)
					data = new SCustomerActivityData ();
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}

		public SCustomerActivityData QuerySCustomerActivity ( String queryFactor,String secuString )
		{
			// Quotes are doubled so a value like O'Neil stays inside the LIKE literal, and the OR
			// pair is parenthesised so secuString restricts both columns.
			String like = " LIKE '%" + (queryFactor ?? "").Replace ( "'", "''" ) + "%'";
			String condition="SCustomerActivityID"+like;
			condition += " OR Memo" + like;
			condition ="WHERE ("+condition+")";                                           
			if(secuString!=null && secuString!="")
			{
				condition+=" AND "+secuString;
			}
			SCustomerActivity scustomeractivity=new SCustomerActivity ();
			SCustomerActivityData data=scustomeractivity.GetSCustomerActivityByCondition (condition);
			return data;
		}	

		public bool Update (ref DataSet scustomeractivityData)
		{		
			ApplicationAssert.CheckCondition ( scustomeractivityData != null, "scustomeractivityData can't be null", ApplicationAssert.LineNumber );
			

			// Only Added rows need IDs, and the loop runs before the save so the inserted rows
			// carry them.
			foreach( DataRow row in scustomeractivityData.Tables["SCustomerActivity"].Rows )  
			{
				if( DataRowState.Added == row.RowState )
				{
					row["SCustomerActivityID"]=this.NextSCustomerActivityID ();
				}
			}		
			

			bool result;
			try
			{
				using (SCustomerActivitys scustomeractivitys = new SCustomerActivitys ())
				{
					// Exceptions from the save are rethrown rather than turned into false.
					result=scustomeractivitys.UpdateSCustomerActivity ( scustomeractivityData );
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return result;
		}

		public bool Update2 (DataSet scustomeractivityData)
		{		
			ApplicationAssert.CheckCondition ( scustomeractivityData != null, "scustomeractivityData can't be null", ApplicationAssert.LineNumber );
			

			// Uses the same ID stamping as Update; the IDs land on the caller's rows because
			// DataSet is a reference type.
			foreach( DataRow row in scustomeractivityData.Tables["SCustomerActivity"].Rows )  
			{
				if( DataRowState.Added == row.RowState )
				{
					row["SCustomerActivityID"]=this.NextSCustomerActivityID ();
				}
			}		
					

			bool result;
			try
			{
				using (SCustomerActivitys customeractivitys = new SCustomerActivitys ())
				{
					result=customeractivitys.UpdateSCustomerActivity ( scustomeractivityData );
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return result;
		}

		/// <summary>
		/// The constructor
		/// </summary>
		public SCustomerActivity()
		{
		}

	}
}
