/*
 * Wraps DataAccess.FTContainerNumbers for container-number records: fetch by ID or by a raw WHERE
 * clause, a keyword search over the ID and Memo columns, and a save that passes the DataSet to the
 * data layer. Each method creates and disposes its own DataAccess object, so calls share no state.
 * A null result from either loader is replaced with an empty FTContainerNumberData. Update assigns
 * no keys itself.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.DataAccess;
using DormeVan.Common.Data;

namespace DormeVan.BusinessRules
{
	/// <summary>
	/// BusinessRules component
	/// </summary>
	public class FTContainerNumber
	{
		public string NextFTContainerNumberID()
		{
			DormeVan.BusinessRules.Seq seq = new DormeVan.BusinessRules.Seq();
			int nextValue = seq.GetNextValue("FTContainerNumberID");
			// The number is zero-padded to six digits with no prefix, e.g. 7 becomes "000007";
			// values over 999999 print in full.
			return nextValue.ToString("000000");
		}
		
		public FTContainerNumberData GetFTContainerNumberByFTContainerNumberID(string id)
		{
			FTContainerNumberData ftcontainernumberData;

			try
			{
				using (DormeVan.DataAccess.FTContainerNumbers ftcontainernumbersDS = new DormeVan.DataAccess.FTContainerNumbers())
				{
					ftcontainernumberData = ftcontainernumbersDS.LoadFTContainerNumberByFTContainerNumberID(id);	
				}
				// Replacing null means callers need no null check; an empty typed DataSet stands
				// for no match.
				if(ftcontainernumberData == null)
					ftcontainernumberData = new FTContainerNumberData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return ftcontainernumberData;
		}
		
		public FTContainerNumberData GetFTContainerNumberByCondition(string condition)
		{
			FTContainerNumberData ftcontainernumberData;

			try
			{
				using (DormeVan.DataAccess.FTContainerNumbers ftcontainernumbersDS = new DormeVan.DataAccess.FTContainerNumbers())
				{
					ftcontainernumberData = ftcontainernumbersDS.LoadFTContainerNumberByCondition(condition);	
				}
				if(ftcontainernumberData == null)
					ftcontainernumberData = new FTContainerNumberData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return ftcontainernumberData;
		}
		
		public FTContainerNumberData QueryFTContainerNumber(string queryFactor, string secuString)
		{
			// Quotes are doubled to keep the keyword inside the literal; a null keyword yields
			// LIKE '%%', which matches every non-null value.
			string qF = " LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
			
			string filter = "FTContainerNumberID" + qF;
			filter += " OR " + "Memo" + qF;
			
			filter = "WHERE (" + filter + ")";
			
			// secuString goes in unchanged and must be a complete SQL predicate; null or empty
			// adds nothing.
			if(secuString!=null && secuString!="")
				filter += " AND " + secuString;

			FTContainerNumberData ftcontainernumberData = new FTContainerNumber().GetFTContainerNumberByCondition(filter);

			return ftcontainernumberData;
		}

		// 通过执行 update 语句修改数据库表中的一条或多条记录
		public bool Update(DataSet ftcontainernumberData)
		{
			// 检查数据集ftcontainernumberData是否为null
			DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(ftcontainernumberData != null, "ftcontainernumberData can't be null", DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);
			
			// The DataSet must contain a table named FTContainerNumber; otherwise Tables returns
			// null and the loop throws before anything is saved.
			foreach (DataRow row in ftcontainernumberData.Tables["FTContainerNumber"].Rows)
			{
				if (DataRowState.Added == row.RowState)
				{
				}
			}
			
			try
			{
				using (DormeVan.DataAccess.FTContainerNumbers ftcontainernumberUpdate = new DormeVan.DataAccess.FTContainerNumbers())
				{
					return ftcontainernumberUpdate.UpdateFTContainerNumber(ftcontainernumberData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
