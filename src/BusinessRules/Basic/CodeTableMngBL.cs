/*
 * Business rules for code table manager rows, built on CodeTableMngs, plus one method that joins
 * these rows with their detail rows. GetCodeTableMngInfo reads every manager row and every
 * CodeTableMngDetail row, copies the detail table into the manager DataSet, and accepts all
 * changes so the combined set starts with no pending edits. The other methods follow the usual
 * pattern: per-call using blocks, null loads replaced by empty data, and six-digit sequence IDs
 * for added rows on Update.
 */
using System;
using System.Data;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks; 

namespace DormeVan.BusinessRules
{
	public class CodeTableMng
	{
		public string NextCodeTableMngID()
		{
			Seq seq = new Seq();

			int nextValue = seq.GetNextValue("CodeTableMngID");

			String result = nextValue.ToString("000000");

			return result;
		}

		public CodeTableMngData GetCodeTableMngByCodeTableMngID( string id )
		{
			CodeTableMngData myCodeTableMngData;

			try
			{
				using(CodeTableMngs myCodeTableMngs = new CodeTableMngs())
				{
					myCodeTableMngData = myCodeTableMngs.LoadCodeTableMngByCodeTableMngID( id ); 
				}

				if (myCodeTableMngData == null)
				{
					myCodeTableMngData = new CodeTableMngData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return myCodeTableMngData;
		}

		public CodeTableMngData GetCodeTableMngByCondition( string condition )
		{
			CodeTableMngData myCodeTableMngData;

			try
			{
				using(CodeTableMngs myCodeTableMngs = new CodeTableMngs())
				{
					myCodeTableMngData = myCodeTableMngs.LoadCodeTableMngByCondition( condition ); 
				}

				if (myCodeTableMngData == null)
				{
					myCodeTableMngData = new CodeTableMngData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return myCodeTableMngData;
		}

		public DataSet GetCodeTableMngInfo()
		{
			DataSet returnDataSet;

			try
			{
				// " WHERE 1=1" is an always-true filter, so all manager rows are loaded.
				returnDataSet = GetCodeTableMngByCondition(" WHERE 1=1");
				//get whole data.
				DataSet myDataset = new CodeTableMngDetail().GetCodeTableMngDetailByCondition(" WHERE 1=1");
				// If the detail load comes back without any tables, the manager rows are returned
				// alone.
				if(myDataset!= null && myDataset.Tables.Count > 0)
				{
					// Copy is needed because a DataTable can belong to only one DataSet, and
					// adding the original would throw; only the first detail table is taken.
					returnDataSet.Tables.Add(myDataset.Tables[0].Copy());
				}
				// Clears the row states, so a later Update on this DataSet finds no Added rows and
				// assigns no new IDs.
				returnDataSet.AcceptChanges();
			}
			catch (Exception e)
			{
				throw e;
			}
			return returnDataSet;
		}

		public CodeTableMngData QueryCodeTableMng(string queryFactor, string secuString)
		{
			string sLike = " LIKE " + "'%"+(queryFactor ?? "").Replace("'", "''")+"%'";
			string searchStr = "CodeTableMngID" + sLike;
			searchStr += " OR Memo" + sLike;

			searchStr = "WHERE (" + searchStr + ")";

			if (secuString != null && secuString !="")
			{
				searchStr = searchStr + " AND " + secuString;
			}

			CodeTableMngData returnData = new CodeTableMng().GetCodeTableMngByCondition(searchStr);

			return returnData;
		}

		public bool Update( System.Data.DataSet codetablemngData )
		{
			ApplicationAssert.CheckCondition(codetablemngData != null, "codetablemngData can't be null", ApplicationAssert.LineNumber);

			foreach(DataRow row in codetablemngData.Tables["CodeTableMng"].Rows)
			{
				if (row.RowState == DataRowState.Added)
				{
					row["CodeTableMngID"] = NextCodeTableMngID();
				}
			}

			bool returnBool; 
			try
			{
				using(CodeTableMngs myCodeTableMngs = new CodeTableMngs())
				{
					returnBool = myCodeTableMngs.UpdateCodeTableMng( codetablemngData );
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
