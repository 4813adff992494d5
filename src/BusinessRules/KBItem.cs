/*
 * Business-layer access to knowledge-base item records. Each lookup or update opens a KBItems
 * accessor in a using block, hands the work to it, and disposes it before returning. Lookups
 * replace a null load result with an empty KBItemData, so a successful call never returns null.
 * QueryKBItem builds a WHERE clause from a search term and an optional security clause, then
 * routes it through GetKBItemByCondition.
 */
namespace DormeVan.BusinessRules
{
	using System;
	using System.Data;
	using DormeVan.Common.Data;
	using DormeVan.DataAccess;
	using DormeVan.SystemFrameworks;

	/// <summary>
	/// 知识库明细交易
	/// </summary>
	public class KBItem
	{
		/// <summary>
		/// 得到下一个知识库明细ID
		/// </summary>
		/// <returns></returns>
		public string NextKBItemID()
		{
			Seq seq = new Seq();
			// Pads the sequence value to at least six digits, so 42 becomes "000042"; values above
			// 999999 keep all their digits rather than being cut.
			return seq.GetNextValue("KBItemID").ToString("000000");
		}

		/// <summary>
		/// 获取知识库明细数据
		/// </summary>
		/// <param name="id">kbitemid</param>
		/// <returns></returns>
		public KBItemData GetKBItemByKBItemID(string id)
		{
			KBItemData kbitemData;
			try 
			{
				using (KBItems accessor = new KBItems())
				{
					kbitemData = accessor.LoadKBItemByKBItemID(id);
				}
				// An unknown id yields an empty data object instead of null, so callers can
				// inspect its tables without a null check.
				if (kbitemData == null)
				{
					kbitemData = new KBItemData();
				}
			}
			catch(Exception ex)
			{
				throw(ex);
			}
			return kbitemData;
		}

		/// <summary>
		/// 获取知识库明细数据
		/// </summary>
		/// <param name="condition">condition</param>
		/// <returns>知识库明细数据</returns>
		public KBItemData GetKBItemByCondition(string condition)
		{
			KBItemData kbitemData;
			try 
			{
				using (KBItems accessor = new KBItems())
				{
					kbitemData = accessor.LoadKBItemByCondition(condition);
				}
				if (kbitemData == null)
				{
					kbitemData = new KBItemData();
				}
			}
			catch(Exception ex)
			{
				throw(ex);
			}
			return kbitemData;
		}

		/// <summary>
		/// 获取知识库明细数据
		/// </summary>
		/// <param name="queryFactor">queryString</param>
		/// <param name="secuString">表示该操作受何组数据控制</param>
		/// <returns></returns>
		public KBItemData QueryKBItem(string queryFactor, string secuString)
		{
			// Doubling single quotes keeps the factor inside the quoted LIKE literal; a null
			// factor becomes empty, giving LIKE '%%'.
			string safeFactor = (queryFactor ?? "").Replace("'", "''");
			string preString = " LIKE '%" + safeFactor + "%'";
			string whereString = "KBItemID" + preString;

			whereString = whereString + " OR Memo" + preString;

			// The parentheses make the OR pair one group before the security clause is ANDed on;
			// "abc" gives WHERE (KBItemID LIKE '%abc%' OR Memo LIKE '%abc%').
			whereString = "WHERE (" + whereString + ")";

			// The security clause is appended verbatim, with no quoting, and only when it is
			// non-empty.
			if (secuString != null && secuString != "")
			{
				whereString = whereString + " AND " + secuString;
			}

			KBItem kbitemMgr = new KBItem();
			KBItemData info = kbitemMgr.GetKBItemByCondition(whereString);
			return info;
		}
		
		/// <summary>
		/// 更新知识库明细
		/// </summary>
		/// <param name="kbitemData">知识库明细</param>
		/// <returns>是否成功</returns>
		public bool Update(DataSet kbitemData)
		{
			ApplicationAssert.CheckCondition(kbitemData != null, "kbitemData can't be null", ApplicationAssert.LineNumber);
			bool result;
			
			try 
			{
				using (KBItems accessor = new KBItems())
				{
					// The accessor's boolean is passed back unchanged as the success flag.
					result = accessor.UpdateKBItem(kbitemData);
				}
			}
			catch(Exception ex)
			{
				throw(ex);
			}

			return result;
		}
		
	}
}
