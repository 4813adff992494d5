/*
 * Business-layer access to knowledge-base item content records, built on a KBItemContents accessor
 * that each method opens and disposes within a using block. Lookups by id or by a raw condition
 * turn a null load into an empty KBItemContentData, so a successful call never returns null.
 * QueryKBItemContent builds a LIKE-based WHERE clause and passes it to
 * GetKBItemContentByCondition. Update first stamps every newly added row with a fresh id from
 * NextKBItemContentID, then hands the whole DataSet to the accessor.
 */
namespace DormeVan.BusinessRules
{
	using System;
	using System.Data;
	using DormeVan.Common.Data;
	using DormeVan.DataAccess;
	using DormeVan.SystemFrameworks;

	/// <summary>
	/// 知识库明细内容交易
	/// </summary>
	public class KBItemContent
	{
		/// <summary>
		/// 得到下一个知识库明细内容ID
		/// </summary>
		/// <returns></returns>
		public string NextKBItemContentID()
		{
			Seq seq = new Seq();
			// Formats the next "KBItemContentID" sequence value with at least six digits, e.g. 7
			// becomes "000007".
			return seq.GetNextValue("KBItemContentID").ToString("000000");
		}

		/// <summary>
		/// 获取知识库明细内容数据
		/// </summary>
		/// <param name="id">kbitemcontentid</param>
		/// <returns></returns>
		public KBItemContentData GetKBItemContentByKBItemContentID(string id)
		{
			KBItemContentData kbitemcontentData;
			try 
			{
				using (KBItemContents accessor = new KBItemContents())
				{
					kbitemcontentData = accessor.LoadKBItemContentByKBItemContentID(id);
				}
				// A missing record comes back as an empty data object rather than null.
				if (kbitemcontentData == null)
				{
					kbitemcontentData = new KBItemContentData();
				}
			}
			catch(Exception ex)
			{
				throw(ex);
			}
			return kbitemcontentData;
		}

		/// <summary>
		/// 获取知识库明细内容数据
		/// </summary>
		/// <param name="condition">condition</param>
		/// <returns>知识库明细内容数据</returns>
		public KBItemContentData GetKBItemContentByCondition(string condition)
		{
			KBItemContentData kbitemcontentData;
			try 
			{
				using (KBItemContents accessor = new KBItemContents())
				{
					kbitemcontentData = accessor.LoadKBItemContentByCondition(condition);
				}
				if (kbitemcontentData == null)
				{
					kbitemcontentData = new KBItemContentData();
				}
			}
			catch(Exception ex)
			{
				throw(ex);
			}
			return kbitemcontentData;
		}

		/// <summary>
		/// 获取知识库明细内容数据
		/// </summary>
		/// <param name="queryFactor">queryString</param>
		/// <param name="secuString">表示该操作受何组数据控制</param>
		/// <returns></returns>
		public KBItemContentData QueryKBItemContent(string queryFactor, string secuString)
		{
			// Single quotes are doubled so the term stays inside the LIKE literal; null is treated
			// as empty, which matches any non-null value.
			string safeFactor = (queryFactor ?? "").Replace("'", "''");
			string preString = " LIKE '%" + safeFactor + "%'";
			string whereString = "KBItemContentID" + preString;

			whereString = whereString + " OR Memo" + preString;

			// Grouping the two LIKE tests keeps a later AND from binding only to the Memo test.
			whereString = "WHERE (" + whereString + ")";

			// A null or empty security clause leaves the search unrestricted; otherwise it is
			// appended as written.
			if (secuString != null && secuString != "")
			{
				whereString = whereString + " AND " + secuString;
			}

			KBItemContent kbitemcontentMgr = new KBItemContent();
			KBItemContentData info = kbitemcontentMgr.GetKBItemContentByCondition(whereString);
			return info;
		}
		
		/// <summary>
		/// 更新知识库明细内容
		/// </summary>
		/// <param name="kbitemcontentData">知识库明细内容</param>
		/// <returns>是否成功</returns>
		public bool Update(DataSet kbitemcontentData)
		{
			ApplicationAssert.CheckCondition(kbitemcontentData != null, "kbitemcontentData can't be null", ApplicationAssert.LineNumber);
			
			// The DataSet must contain a table named "KBItemContent"; without one, the indexer
			// returns null and the loop throws.
			foreach (DataRow kbitemcontent in kbitemcontentData.Tables["KBItemContent"].Rows)
			{
				// Only rows in the Added state get a new id; modified, unchanged and deleted rows
				// keep their existing keys. Ids are assigned before the accessor runs, so inserted
				// rows reach it already keyed, and each added row consumes one sequence value.
				if (DataRowState.Added == kbitemcontent.RowState)
				{
					kbitemcontent["KBItemContentID"] = NextKBItemContentID();
				}
			}

			bool result;
			
			try 
			{
				using (KBItemContents accessor = new KBItemContents())
				{
					// The accessor receives the same DataSet, now carrying the assigned ids, and
					// its boolean is returned as the success flag.
					result = accessor.UpdateKBItemContent(kbitemcontentData);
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
