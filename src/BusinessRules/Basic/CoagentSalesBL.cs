/*
 * Business rules for coagent sales rows: fetch by ID, fetch by a caller-supplied WHERE clause,
 * free-text search over CoagentSalesID and Memo, and save. Each method opens its own CoagentSaless
 * data-access object in a using block and disposes it before returning. Update assigns IDs to
 * added rows first, so those rows reach UpdateCoagentSales already carrying their new keys.
 */
using System;
using System.Data;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks; 

namespace DormeVan.BusinessRules
{
	public class CoagentSales
	{
		public string NextCoagentSalesID()
		{
			Seq seq = new Seq();

			// Each call consumes one value from the "CoagentSalesID" sequence, and the result is
			// zero-padded to six digits, so 305 gives "000305".
			int nextValue = seq.GetNextValue("CoagentSalesID");

			String result = nextValue.ToString("000000");

			return result;
		}

		public CoagentSalesData GetCoagentSalesByCoagentSalesID( string id )
		{
			CoagentSalesData myCoagentSalesData;

			try
			{
				using(CoagentSaless myCoagentSaless = new CoagentSaless())
				{
					myCoagentSalesData = myCoagentSaless.LoadCoagentSalesByCoagentSalesID( id ); 
				}

				if (myCoagentSalesData == null)
				{
					myCoagentSalesData = new CoagentSalesData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return myCoagentSalesData;
		}

		public CoagentSalesData GetCoagentSalesByCondition( string condition )
		{
			CoagentSalesData myCoagentSalesData;

			try
			{
				using(CoagentSaless myCoagentSaless = new CoagentSaless())
				{
					myCoagentSalesData = myCoagentSaless.LoadCoagentSalesByCondition( condition ); 
				}

				if (myCoagentSalesData == null)
				{
					myCoagentSalesData = new CoagentSalesData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return myCoagentSalesData;
		}

		public CoagentSalesData QueryCoagentSales(string queryFactor, string secuString)
		{
			// A null queryFactor becomes '%%', which matches every non-null ID or Memo value.
			string sLike = " LIKE " + "'%"+(queryFactor ?? "").Replace("'", "''")+"%'";
			string searchStr = "CoagentSalesID" + sLike;
			searchStr += " OR Memo" + sLike;

			searchStr = "WHERE (" + searchStr + ")";

			if (secuString != null && secuString !="")
			{
				searchStr = searchStr + " AND " + secuString;
			}

			CoagentSalesData returnData = new CoagentSales().GetCoagentSalesByCondition(searchStr);

			return returnData;
		}

		public bool Update( System.Data.DataSet coagentsalesData )
		{
			ApplicationAssert.CheckCondition(coagentsalesData != null, "coagentsalesData can't be null", ApplicationAssert.LineNumber);

			foreach(DataRow row in coagentsalesData.Tables["CoagentSales"].Rows)
			{
				// There is one sequence call per added row, so saving n new rows makes n calls to
				// NextCoagentSalesID.
				if (row.RowState == DataRowState.Added)
				{
					row["CoagentSalesID"] = NextCoagentSalesID();
				}
			}

			bool returnBool; 
			try
			{
				using(CoagentSaless myCoagentSaless = new CoagentSaless())
				{
					returnBool = myCoagentSaless.UpdateCoagentSales( coagentsalesData );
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
