/*
 * Wraps DataAccess.FinanceSystemTypes for finance-system-type records: fetch by ID or by a raw
 * WHERE clause, a keyword search over the ID and Memo columns, and a save. Before saving, each
 * added row gets a six-digit key from Seq. Each call creates and disposes its own DataAccess
 * object, so calls share no state. When a loader returns null, an empty FinanceSystemTypeData is
 * returned instead.
 */
using System;
using System.Data;
using DormeVan.DataAccess;
using DormeVan.Common.Data;

namespace DormeVan.BusinessRules
{
	/// <summary>
	/// BusinessRules component
	/// </summary>
	public class FinanceSystemType
	{
		public string NextFinanceSystemTypeID()
		{
			DormeVan.BusinessRules.Seq seq = new DormeVan.BusinessRules.Seq();
			int nextValue = seq.GetNextValue("FinanceSystemTypeID");
			// The value is zero-padded to six digits with no prefix, e.g. 58 becomes "000058";
			// larger values print in full.
			return nextValue.ToString("000000");
		}
		
		public FinanceSystemTypeData GetFinanceSystemTypeByFinanceSystemTypeID(string id)
		{
			FinanceSystemTypeData financesystemtypeData;

			try
			{
				using (DormeVan.DataAccess.FinanceSystemTypes financesystemtypesDS = new DormeVan.DataAccess.FinanceSystemTypes())
				{
					financesystemtypeData = financesystemtypesDS.LoadFinanceSystemTypeByFinanceSystemTypeID(id);	
				}
				if(financesystemtypeData == null)
					financesystemtypeData = new FinanceSystemTypeData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return financesystemtypeData;
		}
		
		public FinanceSystemTypeData GetFinanceSystemTypeByCondition(string condition)
		{
			FinanceSystemTypeData financesystemtypeData;

			try
			{
				using (DormeVan.DataAccess.FinanceSystemTypes financesystemtypesDS = new DormeVan.DataAccess.FinanceSystemTypes())
				{
					financesystemtypeData = financesystemtypesDS.LoadFinanceSystemTypeByCondition(condition);	
				}
				if(financesystemtypeData == null)
					financesystemtypeData = new FinanceSystemTypeData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return financesystemtypeData;
		}
		
		public FinanceSystemTypeData QueryFinanceSystemType(string queryFactor, string secuString)
		{
			// Single quotes are doubled so the keyword stays inside the literal; a null keyword
			// yields LIKE '%%', which matches every non-null value.
			string qF = " LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
			
			string filter = "FinanceSystemTypeID" + qF;
			filter += " OR " + "Memo" + qF;
			
			filter = "WHERE (" + filter + ")";
			
			// secuString is appended unchanged and must be a valid SQL predicate; null or empty
			// leaves the filter as the OR group alone.
			if(secuString!=null && secuString!="")
				filter += " AND " + secuString;

			FinanceSystemTypeData financesystemtypeData = new FinanceSystemType().GetFinanceSystemTypeByCondition(filter);

			return financesystemtypeData;
		}

		// 通过执行 update 语句修改数据库表中的一条或多条记录
		public bool Update(DataSet financesystemtypeData)
		{
			// 检查数据集financesystemtypeData是否为null
			DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(financesystemtypeData != null, "financesystemtypeData can't be null", DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);
			
			// 检查Added的数据行，生成ID
			foreach (DataRow row in financesystemtypeData.Tables["FinanceSystemType"].Rows)
			{
				// Only Added rows get a key, replacing any FinanceSystemTypeID already set; each
				// one uses up one sequence value, even if the later save fails.
				if (DataRowState.Added == row.RowState)
				{
					row["FinanceSystemTypeID"] = NextFinanceSystemTypeID();
				}
			}

			try
			{
				using (DormeVan.DataAccess.FinanceSystemTypes financesystemtypeUpdate = new DormeVan.DataAccess.FinanceSystemTypes())
				{
					// The data layer's boolean result is returned directly, and exceptions from it
					// are rethrown to the caller.
					return financesystemtypeUpdate.UpdateFinanceSystemType(financesystemtypeData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
