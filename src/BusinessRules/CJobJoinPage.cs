/*
 * Wraps the CJobJoinPages data-access class for job join page rows. It generates six-digit
 * sequence IDs and loads rows by ID, by condition, or by a free-text search over CJobJoinPageID
 * and Memo. Saves stamp new IDs on added rows first. Every load path returns an empty
 * CJobJoinPageData instead of null, since the query method reuses GetCJobJoinPageByCondition.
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
	/// CJobJoinPage服务类，用户提供针对CJobJoinPage实体的功能。
	/// </summary>
	public class CJobJoinPage
	{
		/// <summary>
		/// 获取下一个CJobJoinPageID，对应级布中CJobJoinPage资料表的id字段
		/// </summary>

		public string NextCJobJoinPageID()
		{
			// Six-digit zero padding, e.g. 12 becomes "000012"; a value past 999999 keeps all its
			// digits.
			return new Seq().GetNextValue("CJobJoinPageID").ToString("000000");
		}


		/// <summary>
        /// 根据指定的CJobJoinPageID获取CJobJoinPage实体。
		/// </summary>
        /// <param name="id">指定的CJobJoinPageID</param>
		/// <returns>取到的CJobJoinPage实体</returns>
		public CJobJoinPageData GetCJobJoinPageByCJobJoinPageID(string id)
		{
            CJobJoinPageData cjobjoinpageData;

			try
			{
				using (CJobJoinPages cjobjoinpages = new CJobJoinPages())
				{
                    cjobjoinpageData = cjobjoinpages.LoadCJobJoinPageByCJobJoinPageID(id);
				}

				// A null result from the loader is replaced by an empty CJobJoinPageData.
				if(cjobjoinpageData == null)
				{
                    cjobjoinpageData = new CJobJoinPageData();
				}
			}
			catch(Exception e)
			{
				throw e;
			}

			return  cjobjoinpageData;
		}

		/// <summary>
		/// 根据指定的条件取CJobJoinPage实体。
		/// </summary>
        /// <param name="condition">使用SELECT语句SELECT和FROM部分之间的内容</param>
		/// <returns>取到的CJobJoinPage实体</returns>
		public CJobJoinPageData GetCJobJoinPageByCondition(string condition)
		{
            CJobJoinPageData cjobjoinpageData;

			try
			{
				using (CJobJoinPages cjobjoinpages = new CJobJoinPages())
				{
                    cjobjoinpageData = cjobjoinpages.LoadCJobJoinPageByCondition(condition);
				}
				if(cjobjoinpageData == null)
				{
                    cjobjoinpageData = new CJobJoinPageData();
				}
			}
			catch(Exception e)
			{
				throw e;
			}
			return  cjobjoinpageData;

		}

        public CJobJoinPageData QueryCJobJoinPage(string queryFactor,string secuString)
		{
			// Doubles single quotes in the search text and matches it anywhere in CJobJoinPageID
			// or Memo; null becomes an empty pattern.
			string queryFac = " LIKE '%"+(queryFactor ?? "").Replace("'", "''")+"%'";

			string cmdArgCJobJoinPageID="CJobJoinPageID"+queryFac;
			cmdArgCJobJoinPageID=cmdArgCJobJoinPageID+" OR Memo" + queryFac;
            cmdArgCJobJoinPageID = "WHERE (" + cmdArgCJobJoinPageID + ")";
			// secuString, when non-empty, is added with AND exactly as given.
			if (secuString!=null && secuString!="")
				cmdArgCJobJoinPageID = cmdArgCJobJoinPageID + " AND " + secuString;
            CJobJoinPageData cjobjoinpageData = (new CJobJoinPage()).GetCJobJoinPageByCondition( cmdArgCJobJoinPageID);
			return cjobjoinpageData;
		}


		/// <summary>
		/// 更新CJobJoinPage实体，将CJobJoinPage实体保存到数据库中。
		/// </summary>
        /// <param name="cjobjoinpageData">用户输入的CJobJoinPage实体，可以是XML DataSet</param>
		/// <returns>更新成功返回true，否则false</returns>
		public bool Update(DataSet cjobjoinpageData)
		{
            ApplicationAssert.CheckCondition(cjobjoinpageData != null, "cjobjoinpageData can't be null", ApplicationAssert.LineNumber);

            // Only Added rows are numbered, each with its own sequence value, before the
            // data-access update. Existing rows keep their CJobJoinPageID.
            foreach (DataRow dataRow in cjobjoinpageData.Tables["CJobJoinPage"].Rows)
                if (dataRow.RowState == DataRowState.Added) 
                    dataRow["CJobJoinPageID"] = this.NextCJobJoinPageID();

            bool updated;
			try
			{
                using (CJobJoinPages cjobjoinpages = new CJobJoinPages())
				{
                    updated = cjobjoinpages.UpdateCJobJoinPage(cjobjoinpageData);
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
