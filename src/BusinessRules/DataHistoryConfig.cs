/*
 * Business rules for DataHistoryConfig rows, whose ItemName, ItemDisplayName, IsCode and
 * code-table columns drive DataHistory.GetDataHistoryView. It issues six-digit IDs from Seq, loads
 * rows by ID or by WHERE clause, searches ID and Memo text, and saves a DataSet.
 */
using System;
using System.Data;
using System.Data.Common;
using DormeVan.Common;
using DormeVan.DataAccess;

namespace DormeVan.BusinessRules
{
	public class DataHistoryConfig
	{
		public string NextDataHistoryConfigID()
		{
			Seq seq = new Seq();
			return seq.GetNextValue("DataHistoryConfigID").ToString("000000");
		}

		/// <summary>
		/// A null load result becomes an empty DataHistoryConfigData.
		/// </summary>
		public Common.Data.DataHistoryConfigData GetDataHistoryConfigByDataHistoryConfigID(string id)
		{
			try
			{
				using (DataHistoryConfigs dh = new DataHistoryConfigs())
				{
					Common.Data.DataHistoryConfigData dhData = dh.LoadDataHistoryConfigByDataHistoryConfigID(id);
					if (dhData == null)
						dhData = new Common.Data.DataHistoryConfigData();

					return dhData;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// DataHistory.GetDataHistoryView calls this with a WHERE key1='...' clause. A null result
		/// becomes an empty DataHistoryConfigData.
		/// </summary>
		public Common.Data.DataHistoryConfigData GetDataHistoryConfigByCondition(string condition)
		{
			try
			{
				using (DataHistoryConfigs dh = new DataHistoryConfigs())
				{
					Common.Data.DataHistoryConfigData dhData = dh.LoadDataHistoryConfigByCondition(condition);
					if (dhData == null)
						dhData = new Common.Data.DataHistoryConfigData();

					return dhData;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Matches DataHistoryConfigID or Memo against '%x%', with quotes doubled. A non-empty
		/// secuString is joined with AND outside the parentheses.
		/// </summary>
		public Common.Data.DataHistoryConfigData QueryDataHistoryConfig(string queryFactor, string secuString)
		{
			string q = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string condition = "DataHistoryConfigID" + q;
			condition = condition + " OR Memo" + q;

			condition = "WHERE (" + condition + ")";
			if (secuString != null && secuString != "")
				condition = condition + " AND " + secuString;

			Common.Data.DataHistoryConfigData dhData = new DataHistoryConfig().GetDataHistoryConfigByCondition(condition);
			return dhData;
		}

		/// <summary>
		/// Added rows are numbered from the sequence before DataHistoryConfigs saves the table;
		/// exceptions are rethrown.
		/// </summary>
		public bool Update(System.Data.DataSet datahistoryconfigData)
		{
			DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(datahistoryconfigData != null, "datahistoryconfigData can't be null",
					DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);

			foreach (DataRow dr in datahistoryconfigData.Tables["DataHistoryConfig"].Rows)
				if (dr.RowState == DataRowState.Added)
					dr["DataHistoryConfigID"] = NextDataHistoryConfigID();

			bool updated;
			try
			{
				using (DataHistoryConfigs dh = new DataHistoryConfigs())
				{
					updated = dh.UpdateDataHistoryConfig(datahistoryconfigData);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}

			return updated;
		}
	}
}
