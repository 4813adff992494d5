/*
 * Business-layer wrapper over the CoagentInterfaces data-access class for loading, searching and
 * saving coagent interface rows. Each call creates and disposes its own data-access object, and
 * both loaders swap a null result for an empty CoagentInterfaceData. Unlike the sibling classes it
 * generates no IDs, so Update passes added rows through with whatever CoagentInterfaceID the
 * caller set.
 */
using System;
using System.Data;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks; 

namespace DormeVan.BusinessRules
{
	public class CoagentInterface
	{
		public CoagentInterfaceData GetCoagentInterfaceByCoagentInterfaceID( string id )
		{
			CoagentInterfaceData myCoagentInterfaceData;

			try
			{
				using(CoagentInterfaces myCoagentInterfaces = new CoagentInterfaces())
				{
					myCoagentInterfaceData = myCoagentInterfaces.LoadCoagentInterfaceByCoagentInterfaceID( id ); 
				}

				if (myCoagentInterfaceData == null)
				{
					myCoagentInterfaceData = new CoagentInterfaceData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return myCoagentInterfaceData;
		}

		public CoagentInterfaceData GetCoagentInterfaceByCondition( string condition )
		{
			CoagentInterfaceData myCoagentInterfaceData;

			try
			{
				using(CoagentInterfaces myCoagentInterfaces = new CoagentInterfaces())
				{
					myCoagentInterfaceData = myCoagentInterfaces.LoadCoagentInterfaceByCondition( condition ); 
				}

				if (myCoagentInterfaceData == null)
				{
					myCoagentInterfaceData = new CoagentInterfaceData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return myCoagentInterfaceData;
		}

		/// <summary>
		/// For the term x this yields "WHERE (CoagentInterfaceID LIKE '%x%' OR Memo LIKE '%x%')",
		/// followed by " AND " and secuString when secuString is non-empty.
		/// </summary>
		public CoagentInterfaceData QueryCoagentInterface(string queryFactor, string secuString)
		{
			string sLike = " LIKE " + "'%"+(queryFactor ?? "").Replace("'", "''")+"%'";
			string searchStr = "CoagentInterfaceID" + sLike;
			searchStr += " OR Memo" + sLike;

			searchStr = "WHERE (" + searchStr + ")";

			if (secuString != null && secuString !="")
			{
				searchStr = searchStr + " AND " + secuString;
			}

			// A fresh instance is used here, but the class has no fields, so this is the same as
			// calling the method on this instance.
			CoagentInterfaceData returnData = new CoagentInterface().GetCoagentInterfaceByCondition(searchStr);

			return returnData;
		}

		public bool Update( System.Data.DataSet coagentinterfaceData )
		{
			// Only the null check happens here; row states and table names are left to
			// UpdateCoagentInterface.
			ApplicationAssert.CheckCondition(coagentinterfaceData != null, "coagentinterfaceData can't be null", ApplicationAssert.LineNumber);

			bool returnBool; 
			try
			{
				using(CoagentInterfaces myCoagentInterfaces = new CoagentInterfaces())
				{
					returnBool = myCoagentInterfaces.UpdateCoagentInterface( coagentinterfaceData );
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
