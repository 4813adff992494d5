/*
 * Business-layer wrapper over the CoagentFactorys data-access class. It offers lookups by ID or by
 * a raw WHERE clause, a text search that builds such a clause, and a save that first stamps new
 * rows with sequence-generated IDs. Each method creates its own data-access object and disposes it
 * in a using block, so no state is kept between calls. Both lookups return an empty
 * CoagentFactoryData instead of null.
 */
using System;
using System.Data;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks; 

namespace DormeVan.BusinessRules
{
	public class CoagentFactory
	{
		/// <summary>
		/// Builds an ID from the "CoagentFactoryID" sequence: "CF" plus the value padded to at
		/// least four digits, so 7 gives "CF0007" and 12345 gives "CF12345", because the format
		/// only pads and never truncates.
		/// </summary>
		public string NextCoagentFactoryID()
		{
			Seq seq = new Seq();

			int nextValue = seq.GetNextValue("CoagentFactoryID");

			String result = "CF" + nextValue.ToString("0000");

			return result;
		}

		public CoagentFactoryData GetCoagentFactoryByCoagentFactoryID( string id )
		{
			CoagentFactoryData myCoagentFactoryData;

			try
			{
				using(CoagentFactorys myCoagentFactorys = new CoagentFactorys())
				{
					myCoagentFactoryData = myCoagentFactorys.LoadCoagentFactoryByCoagentFactoryID( id ); 
				}

				if (myCoagentFactoryData == null)
				{
					myCoagentFactoryData = new CoagentFactoryData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return myCoagentFactoryData;
		}

		public CoagentFactoryData GetCoagentFactoryByCondition( string condition )
		{
			CoagentFactoryData myCoagentFactoryData;

			try
			{
				using(CoagentFactorys myCoagentFactorys = new CoagentFactorys())
				{
					myCoagentFactoryData = myCoagentFactorys.LoadCoagentFactoryByCondition( condition ); 
				}

				if (myCoagentFactoryData == null)
				{
					myCoagentFactoryData = new CoagentFactoryData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return myCoagentFactoryData;
		}

		public CoagentFactoryData QueryCoagentFactory(string queryFactor, string secuString)
		{
			// Quotes are doubled so the term stays inside the SQL literal: a'b becomes " LIKE
			// '%a''b%'", and a null term becomes '%%'.
			string sLike = " LIKE " + "'%"+(queryFactor ?? "").Replace("'", "''")+"%'";
			string searchStr = "CoagentFactoryID" + sLike;
			searchStr += " OR Memo" + sLike;

			// The parentheses keep the OR together, so the security filter appended below applies
			// to both matches.
			searchStr = "WHERE (" + searchStr + ")";

			if (secuString != null && secuString !="")
			{
				searchStr = searchStr + " AND " + secuString;
			}

			CoagentFactoryData returnData = new CoagentFactory().GetCoagentFactoryByCondition(searchStr);

			return returnData;
		}

		public bool Update( ref DataSet coagentfactoryData )
		{
			ApplicationAssert.CheckCondition(coagentfactoryData != null, "coagentfactoryData can't be null", ApplicationAssert.LineNumber);

			// The DataSet must contain a table named CoagentFactory.
			foreach(DataRow row in coagentfactoryData.Tables["CoagentFactory"].Rows)
			{
				// Each Added row gets a fresh ID that overwrites any value the caller set, and the
				// new IDs stay in the caller's DataSet even if the save below throws.
				if (row.RowState == DataRowState.Added)
				{
					row["CoagentFactoryID"] = NextCoagentFactoryID();
				}
			}

			bool returnBool; 
			try
			{
				using(CoagentFactorys myCoagentFactorys = new CoagentFactorys())
				{
					returnBool = myCoagentFactorys.UpdateCoagentFactory( coagentfactoryData );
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
