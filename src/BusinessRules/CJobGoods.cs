/*
 * Wraps the CJobGoodss data-access class for job goods rows. It issues six-digit sequence IDs and
 * loads rows by ID, by condition, or by a text search on CJobGoodsID and Memo. Saves first number
 * any added rows. Load paths replace a null result with an empty CJobGoodsData, and QueryCJobGoods
 * delegates to GetCJobGoodsByCondition.
 */
using System;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks;
using System.Data;

namespace DormeVan.BusinessRules
{
	/// <summary>
	/// CJobGoods服务类，用户提供针对CJobGoods实体的功能。
	/// </summary>
	public class CJobGoods
	{
		/// <summary>
		/// 获取下一个CJobGoodsID，对应级布中CJobGoods资料表的id字段
		/// </summary>

		public string NextCJobGoodsID()
		{
			// Zero-padded to six digits, e.g. 315 becomes "000315"; longer values are printed in
			// full.
			return new Seq().GetNextValue("CJobGoodsID").ToString("000000");
		}


		/// <summary>
        /// 根据指定的CJobGoodsID获取CJobGoods实体。
		/// </summary>
        /// <param name="id">指定的CJobGoodsID</param>
		/// <returns>取到的CJobGoods实体</returns>
		public CJobGoodsData GetCJobGoodsByCJobGoodsID(string id)
		{
            CJobGoodsData cjobgoodsData;

			try
			{
				using (CJobGoodss cjobgoodss = new CJobGoodss())
				{
                    cjobgoodsData = cjobgoodss.LoadCJobGoodsByCJobGoodsID(id);
				}

				// An empty CJobGoodsData stands in for a null load result.
				if(cjobgoodsData == null)
				{
                    cjobgoodsData = new CJobGoodsData();
				}
			}
			catch(Exception e)
			{
				throw e;
			}

			return  cjobgoodsData;
		}

		/// <summary>
		/// 根据指定的条件取CJobGoods实体。
		/// </summary>
        /// <param name="condition">使用SELECT语句SELECT和FROM部分之间的内容</param>
		/// <returns>取到的CJobGoods实体</returns>
		public CJobGoodsData GetCJobGoodsByCondition(string condition)
		{
            CJobGoodsData cjobgoodsData;

			try
			{
				using (CJobGoodss cjobgoodss = new CJobGoodss())
				{
                    cjobgoodsData = cjobgoodss.LoadCJobGoodsByCondition(condition);
				}
				if(cjobgoodsData == null)
				{
                    cjobgoodsData = new CJobGoodsData();
				}
			}
			catch(Exception e)
			{
				throw e;
			}
			return  cjobgoodsData;

		}
        public CJobGoodsData QueryCJobGoods(string queryFactor,string secuString)
		{
			// The search text has single quotes doubled and is wrapped in % on both sides; null
			// gives LIKE '%%'.
			string queryFac = " LIKE '%"+(queryFactor ?? "").Replace("'", "''")+"%'";

			string cmdArgCJobGoodsID="CJobGoodsID"+queryFac;
			cmdArgCJobGoodsID=cmdArgCJobGoodsID+" OR Memo" + queryFac;
            cmdArgCJobGoodsID = "WHERE (" + cmdArgCJobGoodsID + ")";
			// When secuString is non-empty it is joined to the search clause with AND, unaltered.
			if (secuString!=null && secuString!="")
				cmdArgCJobGoodsID = cmdArgCJobGoodsID + " AND " + secuString;
            CJobGoodsData cjobgoodsData = (new CJobGoods()).GetCJobGoodsByCondition( cmdArgCJobGoodsID);
			return cjobgoodsData;
		}


		/// <summary>
		/// 更新CJobGoods实体，将CJobGoods实体保存到数据库中。
		/// </summary>
        /// <param name="cjobgoodsData">用户输入的CJobGoods实体，可以是XML DataSet</param>
		/// <returns>更新成功返回true，否则false</returns>
		public bool Update(DataSet cjobgoodsData)
		{
            ApplicationAssert.CheckCondition(cjobgoodsData != null, "cjobgoodsData can't be null", ApplicationAssert.LineNumber);

            // Each Added row gets a new CJobGoodsID from the sequence before UpdateCJobGoods runs.
            // Other rows keep their IDs, and the change is visible in the caller's DataSet.
            foreach (DataRow dataRow in cjobgoodsData.Tables["CJobGoods"].Rows)
                if (dataRow.RowState == DataRowState.Added) 
                    dataRow["CJobGoodsID"] = this.NextCJobGoodsID();

            bool updated;
			try
			{
                using (CJobGoodss cjobgoodss = new CJobGoodss())
				{
                    updated = cjobgoodss.UpdateCJobGoods(cjobgoodsData);
				}
			}
			catch(Exception e)
			{
				throw e;
			}
			return updated;
		}
	}
}
