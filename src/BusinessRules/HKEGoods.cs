/*
 * Business rules for HK express goods lines: six-digit IDs from the HKEGoodsID sequence, lookups
 * through HKEGoodss that return an empty HKEGoodsData rather than null, a keyword query over
 * HKEGoodsID and Memo, and Update, which numbers added rows before saving. HKEDispatch.Update2 and
 * HKEOrder.Update2 use NextHKEGoodsID and these lookups when they split goods or save them with
 * their parent.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks;


namespace DormeVan.BusinessRules
{
	/// <summary>
	///描述：港快货物信息业务逻辑类
	/// </summary>
	public class HKEGoods
	{
		//生成新的的HKEGoods的需求单号
		public string NextHKEGoodsID()
		{
			// Same padding as the balance IDs but from a separate sequence, e.g. 7 becomes
			// "000007".
			return new Seq().GetNextValue("HKEGoodsID").ToString("000000");
		}


		//根据查询条件获取港快货物信息表信息
		public HKEGoodsData GetHKEGoodsByHKEGoodsID(string id)
		{
			HKEGoodsData hkegoodsData;
			
			try
			{
				using (HKEGoodss hkegoodss = new HKEGoodss())
				{
					hkegoodsData = hkegoodss.LoadHKEGoodsByHKEGoodsID(id); 
				}
				// A null load result becomes an empty set, so callers can read its HKEGoods table
				// directly.
				if (hkegoodsData == null)
					hkegoodsData = new HKEGoodsData();
			}
			catch(Exception e)
			{						
				throw e;
			}			    
			return hkegoodsData;
		}
	
		//根据查询条件获取港快货物信息表信息
		public HKEGoodsData GetHKEGoodsByCondition(string condition)
		{
			HKEGoodsData hkegoodsData;
			
			try
			{
				using (HKEGoodss hkegoodss = new HKEGoodss())
				{
					hkegoodsData = hkegoodss.LoadHKEGoodsByCondition(condition);
				}
				if (hkegoodsData == null)
					hkegoodsData = new HKEGoodsData();
			}
			catch(Exception e)
			{					
				throw e;
			}			    
			return hkegoodsData;
		}
	
		//根据查询条件获取港快货物信息表信息
		
		public HKEGoodsData QueryHKEGoods(string queryFactor, string secuString)
		{
			// Quotes are doubled to keep the keyword inside the literal; the parentheses make
			// secuString apply to both LIKE tests.
			string strKey = " LIKE '%"+(queryFactor == null ? null : queryFactor.Replace("'", "''"))+"%'";
			string strCondition = "HKEGoodsID"+strKey;
			strCondition = strCondition + " OR Memo" +strKey;
			strCondition = "WHERE ("+strCondition+")";

			if (secuString != null && secuString != "")
				strCondition = strCondition + " AND "+secuString;

			HKEGoodsData hkegoodsData = new HKEGoods().GetHKEGoodsByCondition(strCondition);

			return hkegoodsData;
		}

		/// <summary>		
		///保存港快货物信息表数据(修改)
		/// </summary>
		/// <param name="hkegoodsData"></param>
		/// <returns></returns>
		public bool Update(DataSet hkegoodsData)
		{
			ApplicationAssert.CheckCondition(hkegoodsData != null , "hkegoodsData can't be null", ApplicationAssert.LineNumber);
			
			// Only added rows are numbered; SourceHKEGoodsID is not set on this path.
			foreach (DataRow rowOne in hkegoodsData.Tables["HKEGoods"].Rows ) 
				if (DataRowState.Added ==  rowOne.RowState)		//若为新建项
					rowOne["HKEGoodsID"] = NextHKEGoodsID();

			try
			{
				using (HKEGoodss hkegoodss = new HKEGoodss())
				{
					return hkegoodss.UpdateHKEGoods(hkegoodsData);
				}	
			}
			catch(Exception e)
			{					
				throw e;
			}		
		}
	}
}
