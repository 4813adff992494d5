/*
 * Loads, searches and saves coagent invoice header rows through the CoagentInvoiceHeaders
 * data-access class, using one using block per call so nothing is shared between calls. Saving
 * takes two steps: Update first stamps each newly added row with a number from the
 * "CoagentInvoiceHeaderID" sequence, then hands the whole DataSet to UpdateCoagentInvoiceHeader
 * and returns its result. Both lookups replace a null load result with an empty
 * CoagentInvoiceHeaderData.
 */
using System;
using System.Data;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks; 

namespace DormeVan.BusinessRules
{
	public class CoagentInvoiceHeader
	{
		/// <summary>
		/// IDs are plain six-digit numbers with no prefix, so 42 gives "000042"; values of a
		/// million or more simply grow longer.
		/// </summary>
		public string NextCoagentInvoiceHeaderID()
		{
			Seq seq = new Seq();

			int nextValue = seq.GetNextValue("CoagentInvoiceHeaderID");

			String result = nextValue.ToString("000000");

			return result;
		}

		public CoagentInvoiceHeaderData GetCoagentInvoiceHeaderByCoagentInvoiceHeaderID( string id )
		{
			CoagentInvoiceHeaderData myCoagentInvoiceHeaderData;

			try
			{
				using(CoagentInvoiceHeaders myCoagentInvoiceHeaders = new CoagentInvoiceHeaders())
				{
					myCoagentInvoiceHeaderData = myCoagentInvoiceHeaders.LoadCoagentInvoiceHeaderByCoagentInvoiceHeaderID( id ); 
				}

				// The data-access object is already disposed at this point; the null swap only
				// needs the returned reference.
				if (myCoagentInvoiceHeaderData == null)
				{
					myCoagentInvoiceHeaderData = new CoagentInvoiceHeaderData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return myCoagentInvoiceHeaderData;
		}

		public CoagentInvoiceHeaderData GetCoagentInvoiceHeaderByCondition( string condition )
		{
			CoagentInvoiceHeaderData myCoagentInvoiceHeaderData;

			try
			{
				using(CoagentInvoiceHeaders myCoagentInvoiceHeaders = new CoagentInvoiceHeaders())
				{
					myCoagentInvoiceHeaderData = myCoagentInvoiceHeaders.LoadCoagentInvoiceHeaderByCondition( condition ); 
				}

				if (myCoagentInvoiceHeaderData == null)
				{
					myCoagentInvoiceHeaderData = new CoagentInvoiceHeaderData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return myCoagentInvoiceHeaderData;
		}

		public CoagentInvoiceHeaderData QueryCoagentInvoiceHeader(string queryFactor, string secuString)
		{
			// Doubling the quote keeps a term like a'b inside the literal as '%a''b%'.
			string sLike = " LIKE " + "'%"+(queryFactor ?? "").Replace("'", "''")+"%'";
			string searchStr = "CoagentInvoiceHeaderID" + sLike;
			searchStr += " OR Memo" + sLike;

			searchStr = "WHERE (" + searchStr + ")";

			if (secuString != null && secuString !="")
			{
				searchStr = searchStr + " AND " + secuString;
			}

			CoagentInvoiceHeaderData returnData = new CoagentInvoiceHeader().GetCoagentInvoiceHeaderByCondition(searchStr);

			return returnData;
		}

		public bool Update( System.Data.DataSet coagentinvoiceheaderData )
		{
			ApplicationAssert.CheckCondition(coagentinvoiceheaderData != null, "coagentinvoiceheaderData can't be null", ApplicationAssert.LineNumber);

			// Only rows in the Added state are stamped, while modified and deleted rows keep their
			// IDs; the table must be named CoagentInvoiceHeader.
			foreach(DataRow row in coagentinvoiceheaderData.Tables["CoagentInvoiceHeader"].Rows)
			{
				if (row.RowState == DataRowState.Added)
				{
					row["CoagentInvoiceHeaderID"] = NextCoagentInvoiceHeaderID();
				}
			}

			bool returnBool; 
			try
			{
				using(CoagentInvoiceHeaders myCoagentInvoiceHeaders = new CoagentInvoiceHeaders())
				{
					returnBool = myCoagentInvoiceHeaders.UpdateCoagentInvoiceHeader( coagentinvoiceheaderData );
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return returnBool;
		}
	}
}
