/*
 * Business rules for code table manager detail rows over the CodeTableMngDetails data-access
 * class. Reads go by ID or by a WHERE clause, with a null result swapped for an empty
 * CodeTableMngDetailData. CodeTableMng.GetCodeTableMngInfo relies on
 * GetCodeTableMngDetailByCondition to load all detail rows. Update stamps added rows with IDs from
 * the "CodeTableMngDetailID" sequence before saving.
 */
using System;
using System.Data;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks; 

namespace DormeVan.BusinessRules
{
	public class CodeTableMngDetail
	{
		/// <summary>
		/// IDs are zero-padded to six digits, so 9 gives "000009".
		/// </summary>
		public string NextCodeTableMngDetailID()
		{
			Seq seq = new Seq();

			int nextValue = seq.GetNextValue("CodeTableMngDetailID");

			String result = nextValue.ToString("000000");

			return result;
		}

		public CodeTableMngDetailData GetCodeTableMngDetailByCodeTableMngDetailID( string id )
		{
			CodeTableMngDetailData myCodeTableMngDetailData;

			try
			{
				using(CodeTableMngDetails myCodeTableMngDetails = new CodeTableMngDetails())
				{
					myCodeTableMngDetailData = myCodeTableMngDetails.LoadCodeTableMngDetailByCodeTableMngDetailID( id ); 
				}

				if (myCodeTableMngDetailData == null)
				{
					myCodeTableMngDetailData = new CodeTableMngDetailData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return myCodeTableMngDetailData;
		}

		public CodeTableMngDetailData GetCodeTableMngDetailByCondition( string condition )
		{
			CodeTableMngDetailData myCodeTableMngDetailData;

			try
			{
				using(CodeTableMngDetails myCodeTableMngDetails = new CodeTableMngDetails())
				{
					myCodeTableMngDetailData = myCodeTableMngDetails.LoadCodeTableMngDetailByCondition( condition ); 
				}

				if (myCodeTableMngDetailData == null)
				{
					myCodeTableMngDetailData = new CodeTableMngDetailData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return myCodeTableMngDetailData;
		}

		public CodeTableMngDetailData QueryCodeTableMngDetail(string queryFactor, string secuString)
		{
			// The term 50% yields " LIKE '%50%%'"; only quotes are escaped, so a % or _ in the
			// term still acts as a wildcard.
			string sLike = " LIKE " + "'%"+(queryFactor ?? "").Replace("'", "''")+"%'";
			string searchStr = "CodeTableMngDetailID" + sLike;
			searchStr += " OR Memo" + sLike;

			searchStr = "WHERE (" + searchStr + ")";

			// A null or empty secuString adds nothing, which leaves only the search filter.
			if (secuString != null && secuString !="")
			{
				searchStr = searchStr + " AND " + secuString;
			}

			CodeTableMngDetailData returnData = new CodeTableMngDetail().GetCodeTableMngDetailByCondition(searchStr);

			return returnData;
		}

		public bool Update( System.Data.DataSet codetablemngdetailData )
		{
			ApplicationAssert.CheckCondition(codetablemngdetailData != null, "codetablemngdetailData can't be null", ApplicationAssert.LineNumber);

			// The DataSet must contain a table named CodeTableMngDetail; added rows receive new
			// IDs in place, replacing any value the caller set.
			foreach(DataRow row in codetablemngdetailData.Tables["CodeTableMngDetail"].Rows)
			{
				if (row.RowState == DataRowState.Added)
				{
					row["CodeTableMngDetailID"] = NextCodeTableMngDetailID();
				}
			}

			bool returnBool; 
			try
			{
				using(CodeTableMngDetails myCodeTableMngDetails = new CodeTableMngDetails())
				{
					// The boolean comes straight from UpdateCodeTableMngDetail, and any exception
					// is caught and rethrown as the same object.
					returnBool = myCodeTableMngDetails.UpdateCodeTableMngDetail( codetablemngdetailData );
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
