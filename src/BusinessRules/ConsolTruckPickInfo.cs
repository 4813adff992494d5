/*
 * Business rules for consolidated-truck pick-info records. It issues six-digit IDs from the Seq
 * counter and loads rows through ConsolTruckPickInfos, by ID or by WHERE clause. It also offers a
 * text search over ID and Memo, and a save that numbers new rows first. ConsolTruck's three-table
 * Update also draws its pick-info IDs from NextConsolTruckPickInfoID.
 */
using System;
using System.Data;
using System.Data.Common;
using DormeVan.Common;
using DormeVan.DataAccess;
using System.Data.SqlClient;

namespace DormeVan.BusinessRules
{
	public class ConsolTruckPickInfo
	{	
		public string NextConsolTruckPickInfoID()
		{
			Seq seq = new Seq();
			return seq.GetNextValue("ConsolTruckPickInfoID").ToString("000000");
		}

		/// <summary>
		/// A null load result is replaced with an empty ConsolTruckPickInfoData, so callers never
		/// receive null.
		/// </summary>
		public Common.Data.ConsolTruckPickInfoData GetConsolTruckPickInfoByConsolTruckPickInfoID(string id)
		{
			try
			{
				using (ConsolTruckPickInfos ctpi = new ConsolTruckPickInfos())
				{
					Common.Data.ConsolTruckPickInfoData ctpiData = ctpi.LoadConsolTruckPickInfoByConsolTruckPickInfoID(id);
					if (ctpiData == null)
						ctpiData = new Common.Data.ConsolTruckPickInfoData();

					return ctpiData;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// condition goes to the loader verbatim; a null result becomes an empty
		/// ConsolTruckPickInfoData.
		/// </summary>
		public Common.Data.ConsolTruckPickInfoData GetConsolTruckPickInfoByCondition(string condition)
		{
			try
			{
				using (ConsolTruckPickInfos ctpi = new ConsolTruckPickInfos())
				{
					Common.Data.ConsolTruckPickInfoData ctpiData = ctpi.LoadConsolTruckPickInfoByCondition(condition);
					if (ctpiData == null)
						ctpiData = new Common.Data.ConsolTruckPickInfoData();

					return ctpiData;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		
		/// <summary>
		/// Builds WHERE (ConsolTruckPickInfoID LIKE '%x%' OR Memo LIKE '%x%') with single quotes
		/// doubled, then appends a non-empty secuString after AND unchanged.
		/// </summary>
		public Common.Data.ConsolTruckPickInfoData QueryConsolTruckPickInfo(string queryFactor, string secuString)
		{
			string q = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
			string condition = "ConsolTruckPickInfoID" + q;
				condition = condition + " OR Memo" + q;
		
			condition = "WHERE (" + condition + ")";
			if (secuString != null && secuString != "")
				condition = condition + " AND " + secuString;

			Common.Data.ConsolTruckPickInfoData ctpiData = new ConsolTruckPickInfo().GetConsolTruckPickInfoByCondition(condition);
			return ctpiData;
		}
		
		/// <summary>
		/// Each Added row gets a new ID before the save, while modified and deleted rows keep
		/// theirs. Exceptions from the data-access call are rethrown.
		/// </summary>
		public bool Update(System.Data.DataSet consoltruckpickinfoData)
		{
			DormeVan.SystemFrameworks.ApplicationAssert.CheckCondition(consoltruckpickinfoData != null, "consoltruckpickinfoData can't be null",
					DormeVan.SystemFrameworks.ApplicationAssert.LineNumber);

			foreach (DataRow dr in consoltruckpickinfoData.Tables["ConsolTruckPickInfo"].Rows)
				if (dr.RowState == DataRowState.Added)
					dr["ConsolTruckPickInfoID"] = NextConsolTruckPickInfoID();

			bool updated;
			try
			{
				using (DataAccess.ConsolTruckPickInfos ctpi = new DataAccess.ConsolTruckPickInfos())
				{
					updated = ctpi.UpdateConsolTruckPickInfo(consoltruckpickinfoData);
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
