/*
 * Business rules for change-history records. It issues six-digit IDs from Seq, loads rows through
 * DataHistorys, searches ID and Memo text, and saves new rows after numbering them.
 * GetDataHistoryView builds a readable view: it filters history by up to three keys and fetches
 * the DataHistoryConfig rows for key1. It then rewrites each row's ItemName as its display name
 * and, for coded items, turns NewValue and OldValue into looked-up text via DBSync.
 */
using System;
using System.Data;
using System.Data.Common;
using DormeVan.Common;
using DormeVan.DataAccess;

namespace DormeVan.BusinessRules
{
	public class DataHistory
	{
		public string NextDataHistoryID()
		{
			Seq seq = new Seq();
			return seq.GetNextValue("DataHistoryID").ToString("000000");
		}

		/// <summary>
		/// A null load result becomes an empty DataHistoryData.
		/// </summary>
		public Common.Data.DataHistoryData GetDataHistoryByDataHistoryID(string id)
		{
			try
			{
				using (DataHistorys dh = new DataHistorys())
				{
					Common.Data.DataHistoryData dhData = dh.LoadDataHistoryByDataHistoryID(id);
					if (dhData == null)
						dhData = new Common.Data.DataHistoryData();

					return dhData;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public Common.Data.DataHistoryData GetDataHistoryByCondition(string condition)
		{
			try
			{
				using (DataHistorys dh = new DataHistorys())
				{
					Common.Data.DataHistoryData dhData = dh.LoadDataHistoryByCondition(condition);
					if (dhData == null)
						dhData = new Common.Data.DataHistoryData();

					return dhData;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Matches DataHistoryID or Memo against '%x%', with quotes doubled, and appends a
		/// non-empty secuString after AND.
		/// </summary>
		public Common.Data.DataHistoryData QueryDataHistory(string queryFactor, string secuString)
		{
			string q = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string condition = "DataHistoryID" + q;
			condition = condition + " OR Memo" + q;

			condition = "WHERE (" + condition + ")";
			if (secuString != null && secuString != "")
				condition = condition + " AND " + secuString;

			Common.Data.DataHistoryData dhData = new DataHistory().GetDataHistoryByCondition(condition);
			return dhData;
		}

		/// <summary>
		/// Added rows get new IDs before the DataHistorys update; other rows keep theirs.
		/// </summary>
		public bool Update(System.Data.DataSet datahistoryData)
		{
			DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(datahistoryData != null, "datahistoryData can't be null",
					DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);

			foreach (DataRow dr in datahistoryData.Tables["DataHistory"].Rows)
				if (dr.RowState == DataRowState.Added)
					dr["DataHistoryID"] = NextDataHistoryID();

			bool updated;
			try
			{
				using (DataHistorys dh = new DataHistorys())
				{
					updated = dh.UpdateDataHistory(datahistoryData);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}

			return updated;
		}

		/// <summary>
		/// Example: key1 "Order", an empty key2 and key3 "5" give WHERE (key1='Order') and
		/// (key3='5') ORDER BY UpdateTime DESC. " and " is inserted only between two non-empty
		/// parts, so skipped keys leave no dangling connector. The newest changes come first.
		/// </summary>
		public DataSet GetDataHistoryView(string key1, string key2, string key3)
		{
			string key1Condition = (GHelper.GetDBString(key1) == "") ? "" : "(key1='" + (key1 ?? "").Replace("'", "''") + "')";
			string key2Condition = (GHelper.GetDBString(key2) == "") ? "" : "(key2='" + (key2 ?? "").Replace("'", "''") + "')";
			string key3Condition = (GHelper.GetDBString(key3) == "") ? "" : "(key3='" + (key3 ?? "").Replace("'", "''") + "')";

			string condition = key1Condition;
			if (condition != "" && key2Condition != "")
				condition = condition + " and ";
			condition = condition + key2Condition;
			if (condition != "" && key3Condition != "")
				condition = condition + " and ";
			condition = condition + key3Condition;

			condition = " WHERE " + condition + " ORDER BY UpdateTime DESC";

			// Display settings are fetched once, filtered only on key1, and then matched to each
			// history row in memory by ItemName.
			DataSet dataHistoryConfigs = new DataHistoryConfig().GetDataHistoryConfigByCondition("WHERE key1='" + (key1 ?? "").Replace("'", "''") + "'");
			DataSet theDataHistorys = GetDataHistoryByCondition(condition);

			string itemName;
			foreach (DataRow dr in theDataHistorys.Tables["DataHistory"].Rows)
			{
				itemName = GHelper.GetDBString(dr["ItemName"]);
				// Only the first matching config row is used. History rows without a match keep
				// their raw ItemName and values.
				DataRow[] theDataHistoryConfigs = dataHistoryConfigs.Tables["DataHistoryConfig"].Select("ItemName='" + itemName + "'");
				if (theDataHistoryConfigs.Length > 0)
				{
					dr["ItemName"] = theDataHistoryConfigs[0]["ItemDisplayName"];
					if (GHelper.GetDBBool(theDataHistoryConfigs[0]["IsCode"]))
					{
						string codeTableName = GHelper.GetDBString(theDataHistoryConfigs[0]["CodeTableName"]);
						string idColumnName = GHelper.GetDBString(theDataHistoryConfigs[0]["IDColumnName"]);
						string valueColumnName = GHelper.GetDBString(theDataHistoryConfigs[0]["ValueColumnName"]);
						string newValue = GHelper.GetDBString(dr["NewValue"]);
						string oldValue = GHelper.GetDBString(dr["OldValue"]);
						// For a coded item the stored values are IDs. The lookup select
						// ValueColumnName from CodeTableName where IDColumnName='value' runs
						// separately for the new and the old value, and the raw value stays when
						// no row comes back.
						string sql = "select {0} from {1} where {2}='{3}'";
						string sqlCmd = string.Format(sql, valueColumnName, codeTableName, idColumnName, (newValue ?? "").Replace("'", "''"));
						DataSet codeNewValue = new DBSync().GetDataSetBySQLCmd(sqlCmd);
						if (codeNewValue.Tables[0].Rows.Count > 0)
							dr["NewValue"] = codeNewValue.Tables[0].Rows[0][0];
						string sqlCmd2 = string.Format(sql, valueColumnName, codeTableName, idColumnName, (oldValue ?? "").Replace("'", "''"));
						DataSet codeOldValue = new DBSync().GetDataSetBySQLCmd(sqlCmd2);
						if (codeOldValue.Tables[0].Rows.Count > 0)
							dr["OldValue"] = codeOldValue.Tables[0].Rows[0][0];
					}
				}
			}

			// The rows are changed only in memory; this method writes nothing back.
			return theDataHistorys;

		}
	}
}
