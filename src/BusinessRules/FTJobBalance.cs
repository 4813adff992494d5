/*
 * Wraps DataAccess.FTJobBalances for balance rows: fetch by ID or by a raw WHERE clause, a keyword
 * search over FTJobBalanceID and Memo, and a save that hands the DataSet to the data layer. Each
 * call uses its own short-lived DataAccess object. FTJob.Update2 calls NextFTJobBalanceID to key
 * balance rows added together with a job, while this class's own Update assigns no keys.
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
	public class FTJobBalance
	{
		public string NextFTJobBalanceID()
		{
			DormeVan.BusinessRules.Seq seq = new DormeVan.BusinessRules.Seq();
			int nextValue = seq.GetNextValue("TJobBalanceID");
			// The value is zero-padded to six digits, e.g. 315 becomes "000315".
			return nextValue.ToString("000000");
		}
		
		public FTJobBalanceData GetFTJobBalanceByFTJobBalanceID(string id)
		{
			FTJobBalanceData ftjobbalanceData;

			try
			{
				using (DormeVan.DataAccess.FTJobBalances ftjobbalancesDS = new DormeVan.DataAccess.FTJobBalances())
				{
					ftjobbalanceData = ftjobbalancesDS.LoadFTJobBalanceByFTJobBalanceID(id);	
				}
				// A null result is replaced with an empty FTJobBalanceData, so callers get a
				// DataSet even when nothing matches.
				if(ftjobbalanceData == null)
					ftjobbalanceData = new FTJobBalanceData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return ftjobbalanceData;
		}
		
		public FTJobBalanceData GetFTJobBalanceByCondition(string condition)
		{
			FTJobBalanceData ftjobbalanceData;

			try
			{
				using (DormeVan.DataAccess.FTJobBalances ftjobbalancesDS = new DormeVan.DataAccess.FTJobBalances())
				{
					ftjobbalanceData = ftjobbalancesDS.LoadFTJobBalanceByCondition(condition);	
				}
				if(ftjobbalanceData == null)
					ftjobbalanceData = new FTJobBalanceData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return ftjobbalanceData;
		}
		
		public FTJobBalanceData QueryFTJobBalance(string queryFactor, string secuString)
		{
			// Quotes are doubled so the keyword cannot end the literal; a null keyword gives LIKE
			// '%%'.
			string qF = " LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
			
			string filter = "FTJobBalanceID" + qF;
			filter += " OR " + "Memo" + qF;
			
			filter = "WHERE (" + filter + ")";
			
			if(secuString!=null && secuString!="")
				filter += " AND " + secuString;

			FTJobBalanceData ftjobbalanceData = new FTJobBalance().GetFTJobBalanceByCondition(filter);

			return ftjobbalanceData;
		}

		// 通过执行 update 语句修改数据库表中的一条或多条记录
		public bool Update(DataSet ftjobbalanceData)
		{
			// 检查数据集ftjobbalanceData是否为null
			DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(ftjobbalanceData != null, "ftjobbalanceData can't be null", DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);
			
			// The DataSet must contain a table named FTJobBalance; otherwise the Rows access
			// throws before anything is saved.
			foreach (DataRow row in ftjobbalanceData.Tables["FTJobBalance"].Rows)
			{
				if (DataRowState.Added == row.RowState)
				{
				}
			}
			
			try
			{
				using (DormeVan.DataAccess.FTJobBalances ftjobbalanceUpdate = new DormeVan.DataAccess.FTJobBalances())
				{
					// The DataAccess object is disposed when the using block exits, after the
					// return value has been computed.
					return ftjobbalanceUpdate.UpdateFTJobBalance(ftjobbalanceData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
