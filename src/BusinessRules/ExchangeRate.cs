/*
 * Wraps the DataAccess.ExchangeRates component for exchange-rate records: fetch by ID or by a raw
 * WHERE clause, a keyword search that builds such a clause, and a save that stamps added rows with
 * a generated key before passing the DataSet on. Each call creates and disposes its own DataAccess
 * object, so calls share no state. When a loader returns null, an empty ExchangeRateData is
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
	public class ExchangeRate
	{
		public string NextExchangeRateID()
		{
			DormeVan.BusinessRules.Seq seq = new DormeVan.BusinessRules.Seq();
			int nextValue = seq.GetNextValue("ExchangeRateID");
			// The value is zero-padded to at least five digits and prefixed with "ER"; for example
			// 42 gives "ER00042", and 123456 prints in full as "ER123456".
			return "ER" + nextValue.ToString("00000");
		}
		
		public ExchangeRateData GetExchangeRateByExchangeRateID(string id)
		{
			ExchangeRateData exchangerateData;

			try
			{
				using (DormeVan.DataAccess.ExchangeRates exchangeratesDS = new DormeVan.DataAccess.ExchangeRates())
				{
					exchangerateData = exchangeratesDS.LoadExchangeRateByExchangeRateID(id);	
				}
				if(exchangerateData == null)
					exchangerateData = new ExchangeRateData();
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return exchangerateData;
		}
		
		public ExchangeRateData GetExchangeRateByCondition(string condition)
		{
			ExchangeRateData exchangerateData;

			try
			{
				using (DormeVan.DataAccess.ExchangeRates exchangeratesDS = new DormeVan.DataAccess.ExchangeRates())
				{
					exchangerateData = exchangeratesDS.LoadExchangeRateByCondition(condition);	
				}
				if(exchangerateData == null)
					exchangerateData = new ExchangeRateData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
			return exchangerateData;
		}
		
		public ExchangeRateData QueryExchangeRate(string queryFactor, string secuString)
		{
			// Single quotes are doubled so the keyword stays inside the SQL literal, e.g. O'Neil
			// becomes LIKE '%O''Neil%'. A null queryFactor concatenates as empty, giving LIKE
			// '%%', which matches every non-null value.
			string qF = " LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
			
			string filter = "ExchangeRateID" + qF;
			filter += " OR " + "Memo" + qF;
			
			// The parentheses keep the two OR terms together, so an appended secuString is ANDed
			// with both, e.g. WHERE (ExchangeRateID LIKE '%x%' OR Memo LIKE '%x%') AND
			// <secuString>.
			filter = "WHERE (" + filter + ")";
			
			// secuString is appended verbatim, so it must already be a valid SQL predicate; null
			// or empty adds nothing.
			if(secuString!=null && secuString!="")
				filter += " AND " + secuString;

			ExchangeRateData exchangerateData = new ExchangeRate().GetExchangeRateByCondition(filter);

			return exchangerateData;
		}

		// 通过执行 update 语句修改数据库表中的一条或多条记录
		public bool Update(DataSet exchangerateData)
		{
			// 检查数据集exchangerateData是否为null
			DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(exchangerateData != null, "exchangerateData can't be null", DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);

			// 检查Added的数据行，并生成主键
			foreach (DataRow row in exchangerateData.Tables["ExchangeRate"].Rows)
			{
				// Only Added rows get a key, and it overwrites any ExchangeRateID the caller set;
				// modified and deleted rows keep theirs. Each added row uses up one sequence
				// value.
				if (DataRowState.Added == row.RowState)
				{
					row["ExchangeRateID"] = NextExchangeRateID();
				}
			}

			try
			{
				using (DormeVan.DataAccess.ExchangeRates exchangerateUpdate = new DormeVan.DataAccess.ExchangeRates())
				{
					return exchangerateUpdate.UpdateExchangeRate(exchangerateData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
