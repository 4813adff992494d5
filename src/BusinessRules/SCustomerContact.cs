/*
 * Manages customer contact records. It issues six-digit contact IDs, loads contacts by ID or SQL
 * condition, searches SCustomerContactID and Memo, and saves a contact DataSet on its own.
 * SCustomer.Update also calls NextSCustomerContactID when it saves contacts together with a
 * customer.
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
	/// Summary description for SCustomerContactMgr.
	/// </summary>
	public class SCustomerContact
	{
		/// <summary>
		/// Zero-pads the SCustomerContactID sequence value to six digits with no prefix, so 31
		/// gives 000031.
		/// </summary>
		public  String NextSCustomerContactID() 
		{
			Seq seq = new Seq ();
			Int32 Num = seq.GetNextValue ("SCustomerContactID");
			String sCustomerContactID = Num.ToString ("000000");
			return sCustomerContactID;
		}
		
		public SCustomerContactData GetSCustomerContactBySCustomerContactID (String id)
		{
			SCustomerContactData data;
			try
			{
				using (SCustomerContacts scustomercontacts = new SCustomerContacts ())
				{
					// A null load result is replaced by an empty SCustomerContactData, so this
					// method never returns null.
					data=scustomercontacts.LoadSCustomerContactBySCustomerContactID (id);
				}
				if (data == null)
					data = new SCustomerContactData ();
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}

		public SCustomerContactData GetSCustomerContactByCondition (String condition)
		{
			SCustomerContactData data;
			try
			{
				using (SCustomerContacts scustomercontacts=new SCustomerContacts ())
				{
					data=scustomercontacts.LoadSCustomerContactByCondition (condition);
				}
				if (data == null)
					data = new SCustomerContactData ();
			}
			catch (Exception e)
			{
				throw e;
			}
			return data;
		}

		public SCustomerContactData QuerySCustomerContact ( String queryFactor,String secuString )
		{
			// A null or empty query text becomes LIKE '%%', and secuString is added only when it
			// is non-empty.
			String like = " LIKE '%" + (queryFactor ?? "").Replace ( "'", "''" ) + "%'";
			String condition="SCustomerContactID"+like;
			condition += " OR Memo" + like;
			condition ="WHERE ("+condition+")";                                           
			if(secuString!=null && secuString!="")
			{
				condition+=" AND "+secuString;
			}
			SCustomerContact scustomercontact=new SCustomerContact ();
			SCustomerContactData data=scustomercontact.GetSCustomerContactByCondition (condition);
			return data;
		}	

		public bool Update (DataSet scustomercontactData)
		{		
			ApplicationAssert.CheckCondition ( scustomercontactData != null, "scustomercontactData can't be null", ApplicationAssert.LineNumber );
			
			// Unlike SCustomer.Update, this save does not set SCustomerID on the rows; it leaves
			// that value as the caller set it.
			foreach( DataRow row in scustomercontactData.Tables["SCustomerContact"].Rows )  
			{
				if( DataRowState.Added == row.RowState )
				{
					row["SCustomerContactID"]=this.NextSCustomerContactID ();
				}
			}		
			

			bool result;
			try
			{
				using (SCustomerContacts scustomercontacts = new SCustomerContacts ())
				{
					// The success flag comes from the data-access call, and exceptions are
					// rethrown to the caller.
					result=scustomercontacts.UpdateSCustomerContact ( scustomercontactData );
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
		public SCustomerContact()
		{
		}
	}
}
