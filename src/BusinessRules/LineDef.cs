/*
 * Business-layer access to route definition records through a LineDefs accessor, which each method
 * opens and disposes within a using block. Lookups by id or by raw condition never return null on
 * success, substituting an empty LineDefData. QueryLineDef builds a WHERE clause that matches
 * LineDefID or Memo and can add a caller-supplied security clause. Update assigns a prefixed id to
 * each added row, then passes the DataSet to the accessor.
 */
namespace DormeVan.BusinessRules
{
	using System;
	using System.Data;
	using DormeVan.Common.Data;
	using DormeVan.DataAccess;
	using DormeVan.SystemFrameworks;

	/// <summary>
	/// 航线定义交易
	/// </summary>
	public class LineDef
	{
		/// <summary>
		/// 得到下一个航线定义ID
		/// </summary>
		/// <returns></returns>
		public string NextLineDefID()
		{
			Seq seq = new Seq();
			// Each call draws a new value from the "LineDefID" sequence, even if the resulting id
			// is never saved.
			int seqValue = seq.GetNextValue("LineDefID");

			// The id is "LD" followed by at least five digits, e.g. 7 gives "LD00007"; from 100000
			// upward the digit part simply grows longer.
			return "LD" + seqValue.ToString("00000");
		}

		/// <summary>
		/// 获取航线定义数据
		/// </summary>
		/// <param name="id">linedefid</param>
		/// <returns></returns>
		public LineDefData GetLineDefByLineDefID(string id)
		{
			LineDefData linedefData;
			try 
			{
				using (LineDefs accessor = new LineDefs())
				{
					linedefData = accessor.LoadLineDefByLineDefID(id);
				}
				// An unmatched id yields an empty data object instead of null.
				if (linedefData == null)
				{
					linedefData = new LineDefData();
				}
			}
			catch(Exception ex)
			{
				throw(ex);
			}
			return linedefData;
		}

		/// <summary>
		/// 获取航线定义数据
		/// </summary>
		/// <param name="condition">condition</param>
		/// <returns>航线定义数据</returns>
		public LineDefData GetLineDefByCondition(string condition)
		{
			LineDefData linedefData;
			try 
			{
				using (LineDefs accessor = new LineDefs())
				{
					linedefData = accessor.LoadLineDefByCondition(condition);
				}
				if (linedefData == null)
				{
					linedefData = new LineDefData();
				}
			}
			catch(Exception ex)
			{
				throw(ex);
			}
			return linedefData;
		}

		/// <summary>
		/// 获取航线定义数据
		/// </summary>
		/// <param name="queryFactor">queryString</param>
		/// <param name="secuString">表示该操作受何组数据控制</param>
		/// <returns></returns>
		public LineDefData QueryLineDef(string queryFactor, string secuString)
		{
			// Doubling single quotes keeps the term inside the quoted literal; a null term becomes
			// empty, so LIKE '%%' matches every non-null value.
			string safeFactor = (queryFactor ?? "").Replace("'", "''");
			string preString = " LIKE '%" + safeFactor + "%'";
			string whereString = "LineDefID" + preString;

			whereString = whereString + " OR Memo" + preString;

			// The OR pair is wrapped so the optional security clause restricts both tests; "x"
			// gives WHERE (LineDefID LIKE '%x%' OR Memo LIKE '%x%').
			whereString = "WHERE (" + whereString + ")";

			if (secuString != null && secuString != "")
			{
				whereString = whereString + " AND " + secuString;
			}

			LineDef linedefMgr = new LineDef();
			LineDefData info = linedefMgr.GetLineDefByCondition(whereString);
			return info;
		}
		
		/// <summary>
		/// 更新航线定义
		/// </summary>
		/// <param name="linedefData">航线定义</param>
		/// <returns>是否成功</returns>
		public bool Update(DataSet linedefData)
		{
			ApplicationAssert.CheckCondition(linedefData != null, "linedefData can't be null", ApplicationAssert.LineNumber);
			
			// Requires a table named "LineDef" in the DataSet; rows in the Added state get a new
			// id before saving, while other rows keep theirs.
			foreach (DataRow linedef in linedefData.Tables["LineDef"].Rows)
			{
				if (DataRowState.Added == linedef.RowState)
				{
					linedef["LineDefID"] = NextLineDefID();
				}
			}

			bool result;
			
			try 
			{
				using (LineDefs accessor = new LineDefs())
				{
					// The accessor's boolean is returned unchanged as the success flag.
					result = accessor.UpdateLineDef(linedefData);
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
