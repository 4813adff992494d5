/*
 * Manages customers and their contacts. It issues six-digit customer IDs, loads and searches
 * customers, and saves them either alone (Update2) or together with contact rows (Update). Update
 * handles exactly one customer per call. It assigns new customer and contact IDs, copies the
 * customer's ID onto each contact row that is not deleted, then writes both DataSets in one SQL
 * transaction that commits only when both writes succeed.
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
	/// Summary description for SCustomerMgr.
	/// </summary>
	public class SCustomer
	{
		/// <summary>
		/// Zero-pads the SCustomerID sequence value to six digits with no prefix, so 250 gives
		/// 000250.
		/// </summary>
		public  String NextSCustomerID() 
		{
			Seq seq = new Seq ();
			Int32 Num = seq.GetNextValue ("SCustomerID");
			String sCustomerID = Num.ToString ("000000");
			return sCustomerID;
		}
		
		public SCustomerData GetSCustomerBySCustomerID (String id)
		{
			SCustomerData data;
			try
			{
				using (SCustomers scustomers = new SCustomers ())
				{
					data=scustomers.LoadSCustomerBySCustomerID (id);
				}
				if (data == null)
					data = new SCustomerData ();
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}

		public SCustomerData GetSCustomerByCondition (String condition)
		{
			SCustomerData data;
			try
			{
				using (SCustomers scustomers=new SCustomers ())
				{
					data=scustomers.LoadSCustomerByCondition (condition);
				}
				if (data == null)
					data = new SCustomerData ();
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}
		
		public SCustomerData QuerySCustomer ( String queryFactor,String secuString )
		{
			// Searches SCustomerID and Memo with the quote-doubled text; for example, x gives
			// WHERE (SCustomerID LIKE '%x%' OR Memo LIKE '%x%').
			String like = " LIKE '%" + (queryFactor ?? "").Replace ( "'", "''" ) + "%'";
			String condition="SCustomerID"+like;
			condition += " OR Memo" + like;
			condition ="WHERE ("+condition+")";                                           
			if(secuString!=null && secuString!="")
			{
				condition+=" AND "+secuString;
			}
			SCustomer scustomer=new SCustomer ();
			SCustomerData data=scustomer.GetSCustomerByCondition (condition);
			return data;
		}	

		/// <summary>
		/// Saves the customer DataSet alone, with no contact handling and no transaction opened
		/// here.
		/// </summary>
		public bool Update2 (DataSet scustomerData)
		{		
			ApplicationAssert.CheckCondition ( scustomerData != null, "scustomerData can't be null", ApplicationAssert.LineNumber );
			
			foreach( DataRow row in scustomerData.Tables["SCustomer"].Rows )  
			{
				if( DataRowState.Added == row.RowState )
				{
					row["SCustomerID"]=this.NextSCustomerID ();
				}
			}		
			
			bool result;
			try
			{
				using (SCustomers scustomers = new SCustomers ())
				{
					result=scustomers.UpdateSCustomer ( scustomerData );
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return result;
		}

		public bool Update (ref DataSet scustomerData,ref DataSet scustomercontactData )
		{		
			ApplicationAssert.CheckCondition ( scustomerData != null, "scustomerData can't be null", ApplicationAssert.LineNumber );
			// The single-row rule exists because every contact row below is linked to Rows[0].
			// This check reads the SCustomer table, so it relies on the null check above it.
			ApplicationAssert.CheckCondition ( scustomerData.Tables["SCustomer"].Rows.Count==1 , "scustomerData row count must be 1", ApplicationAssert.LineNumber );
			ApplicationAssert.CheckCondition ( scustomercontactData != null, "scustomercontactData can't be null", ApplicationAssert.LineNumber );

			SqlConnection conn=new SqlConnection ( DormeVanConfiguration.ConnectionString );
			SqlTransaction trans=null;
			foreach( DataRow row in scustomerData.Tables["SCustomer"].Rows )  
			{
				if( DataRowState.Added == row.RowState )
				{
					row["SCustomerID"]=this.NextSCustomerID ();
				}
			}
			foreach( DataRow row in scustomercontactData.Tables["SCustomerContact"].Rows )
			{
				if( DataRowState.Added == row.RowState )
				{
					// Contact IDs come from SCustomerContact's own sequence, the same generator
					// its Update uses.
					row["SCustomerContactID"]= new SCustomerContact().NextSCustomerContactID ();
				}
				// Deleted rows are skipped because writing a column of a deleted DataRow throws.
				// All other rows, new or existing, get the customer ID, which for a new customer
				// was just assigned above.
				if( DataRowState.Deleted != row.RowState )
					row["SCustomerID"] = scustomerData.Tables [ "SCustomer" ].Rows[0]["SCustomerID"];
			}
	
			using (SCustomers scustomers=new SCustomers ())
			{
				using (SCustomerContacts scustomercontacts=new SCustomerContacts ())
				{
					bool result = false;
                    bool result1 = false;
                    try
                    {
                        conn.Open();
                        trans = conn.BeginTransaction();

                        // The customer is written before the contacts that carry its ID, and both
                        // writes run in the same transaction.
                        result = scustomers.UpdateSCustomer(scustomerData, trans, conn);
                        result1 = scustomercontacts.UpdateSCustomerContact(scustomercontactData, trans, conn);

                        if (result
                            && result1)
                        {
                            trans.Commit();
                            // Changes are accepted only after the commit. On a false result or an
                            // exception the rows keep their pending states, and any exception
                            // becomes a false return.
                            scustomerData.AcceptChanges();
                            scustomercontactData.AcceptChanges();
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
		public SCustomer()
		{
		}
	}
}
