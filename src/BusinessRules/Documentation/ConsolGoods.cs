/*
 * Business rules for consol goods records, in the same pattern: a named sequence supplies
 * zero-padded IDs, a disposable ConsolGoodss object performs each load and save, a search term
 * becomes a LIKE filter on ConsolGoodsID and Memo, and new rows receive IDs just before the
 * update.
 */
using System;
using System.Data;
using DormeVan.DataAccess;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.SystemFrameworks;

namespace DormeVan.BusinessRules
{
	/// <summary>
	/// Summary description for ConsolGoods.
	/// </summary>
	public class ConsolGoods
	{
		public string NextConsolGoodsID()
		{
			Seq seq = new Seq();
			long next = seq.GetNextValue("ConsolGoodsID");
			return next.ToString("000000");
		}

		public ConsolGoodsData GetConsolGoodsByConsolGoodsID(string id)
		{
			ConsolGoodsData consolGoodsData;
			try
			{
				using (ConsolGoodss consolGoodss = new ConsolGoodss())
				{
					consolGoodsData = consolGoodss.LoadConsolGoodsByConsolGoodsID(id);
				}
				// Null from the data layer becomes an empty ConsolGoodsData, so callers can read
				// its tables directly.
				if( consolGoodsData == null ) consolGoodsData = new ConsolGoodsData();
			}
			catch (Exception e)
			{
				throw e;
			}
			return consolGoodsData;
		}
		
		public ConsolGoodsData GetConsolGoodsByCondition(string condition)
		{
			ConsolGoodsData consolGoodsData;
			try
			{
				using (ConsolGoodss consolGoodss = new ConsolGoodss())
				{
					consolGoodsData = consolGoodss.LoadConsolGoodsByCondition(condition);
				}
				if( consolGoodsData == null ) consolGoodsData = new ConsolGoodsData();
			}
			catch (Exception e)
			{
				throw e;
			}
			return consolGoodsData;
		}

		public ConsolGoodsData QueryConsolGoods(string queryFactor, string secuString)
		{
			string sLike = " LIKE '%" + (queryFactor == null ? "" : queryFactor.Replace("'", "''")) + "%'"; 
			string sCondition = "ConsolGoodsID" + sLike;
			sCondition += " OR " + "Memo" + sLike;
			// Wrapping the OR pair in parentheses keeps an appended security filter applying to
			// both branches, e.g. WHERE (ConsolGoodsID LIKE '%7%' OR Memo LIKE '%7%') AND followed
			// by secuString.
			sCondition = "WHERE (" + sCondition + ")";
			if (secuString != null && secuString != "")
				sCondition += " AND " + secuString;
			ConsolGoodsData consolGoodsData = new ConsolGoods().GetConsolGoodsByCondition(sCondition);
			return consolGoodsData;
		}

		public bool Update(DataSet consolgoodsData)
		{
			ApplicationAssert.CheckCondition(consolgoodsData != null, "consolgoodsData can't be null", ApplicationAssert.LineNumber);

			// IDs are assigned before the data layer sees the set; unchanged, modified and deleted
			// rows keep their existing IDs.
			foreach (DataRow dataRow in consolgoodsData.Tables[ConsolGoodsData.CONSOLGOODS_TABLE].Rows)
			{
				if (DataRowState.Added == dataRow.RowState)
					dataRow[ConsolGoodsData.CONSOLGOODSID_FIELD] = this.NextConsolGoodsID();
			}
			
			bool result;
			try
			{
				using (ConsolGoodss consolgoodss = new ConsolGoodss())
				{
					result = consolgoodss.UpdateConsolGoods(consolgoodsData);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return result;
		}
	}
}
