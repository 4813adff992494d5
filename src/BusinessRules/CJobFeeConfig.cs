/*
 * Wraps the CJobFeeConfigs data-access class for fee configuration rows. It hands out zero-padded
 * sequence IDs and loads rows by ID, by condition, or by a free-text search on CJobFeeConfigID and
 * Memo. Save calls first give every added row a new ID. The load paths return an empty
 * CJobFeeConfigData instead of null, and QueryCJobFeeConfig goes through
 * GetCJobFeeConfigByCondition.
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
	/// CJobFeeConfig服务类，用户提供针对CJobFeeConfig实体的功能。
	/// </summary>
	public class CJobFeeConfig
	{
		/// <summary>
		/// 获取下一个CJobFeeConfigID，对应级布中CJobFeeConfig资料表的id字段
		/// </summary>

		public string NextCJobFeeConfigID()
		{
			// Pads to six digits, e.g. 7 becomes "000007"; values above 999999 print in full.
			return new Seq().GetNextValue("CJobFeeConfigID").ToString("000000");
		}


		/// <summary>
        /// 根据指定的CJobFeeConfigID获取CJobFeeConfig实体。
		/// </summary>
        /// <param name="id">指定的CJobFeeConfigID</param>
		/// <returns>取到的CJobFeeConfig实体</returns>
		public CJobFeeConfigData GetCJobFeeConfigByCJobFeeConfigID(string id)
		{
            CJobFeeConfigData cjobfeeconfigData;

			try
			{
				using (CJobFeeConfigs cjobfeeconfigs = new CJobFeeConfigs())
				{
                    cjobfeeconfigData = cjobfeeconfigs.LoadCJobFeeConfigByCJobFeeConfigID(id);
				}

				// A null load result becomes an empty CJobFeeConfigData, so callers receive a
				// DataSet rather than null.
				if(cjobfeeconfigData == null)
				{
                    cjobfeeconfigData = new CJobFeeConfigData();
				}
			}
			catch(Exception e)
			{
				throw e;
			}

			return  cjobfeeconfigData;
		}

		/// <summary>
		/// 根据指定的条件取CJobFeeConfig实体。
		/// </summary>
        /// <param name="condition">使用SELECT语句SELECT和FROM部分之间的内容</param>
		/// <returns>取到的CJobFeeConfig实体</returns>
		public CJobFeeConfigData GetCJobFeeConfigByCondition(string condition)
		{
            CJobFeeConfigData cjobfeeconfigData;

			try
			{
				using (CJobFeeConfigs cjobfeeconfigs = new CJobFeeConfigs())
				{
                    cjobfeeconfigData = cjobfeeconfigs.LoadCJobFeeConfigByCondition(condition);
				}
				if(cjobfeeconfigData == null)
				{
                    cjobfeeconfigData = new CJobFeeConfigData();
				}
			}
			catch(Exception e)
			{
				throw e;
			}
			return  cjobfeeconfigData;

		}

        public CJobFeeConfigData QueryCJobFeeConfig(string queryFactor,string secuString)
		{
			// Quotes in the search text are doubled, and the text is matched anywhere in
			// CJobFeeConfigID or Memo. Null becomes the pattern LIKE '%%'.
			string queryFac = " LIKE '%"+(queryFactor ?? "").Replace("'", "''")+"%'";

			string cmdArgCJobFeeConfigID="CJobFeeConfigID"+queryFac;
			cmdArgCJobFeeConfigID=cmdArgCJobFeeConfigID+" OR Memo" + queryFac;
            cmdArgCJobFeeConfigID = "WHERE (" + cmdArgCJobFeeConfigID + ")";
			// A non-empty secuString is ANDed onto the clause verbatim.
			if (secuString!=null && secuString!="")
				cmdArgCJobFeeConfigID = cmdArgCJobFeeConfigID + " AND " + secuString;
            CJobFeeConfigData cjobfeeconfigData = (new CJobFeeConfig()).GetCJobFeeConfigByCondition( cmdArgCJobFeeConfigID);
			return cjobfeeconfigData;
		}


		/// <summary>
		/// 更新CJobFeeConfig实体，将CJobFeeConfig实体保存到数据库中。
		/// </summary>
        /// <param name="cjobfeeconfigData">用户输入的CJobFeeConfig实体，可以是XML DataSet</param>
		/// <returns>更新成功返回true，否则false</returns>
		public bool Update(ref DataSet cjobfeeconfigData)
		{
            ApplicationAssert.CheckCondition(cjobfeeconfigData != null, "cjobfeeconfigData can't be null", ApplicationAssert.LineNumber);

            // Only rows in Added state get a fresh CJobFeeConfigID before the save, each from its
            // own sequence call. Modified and deleted rows keep their IDs, and the caller's
            // DataSet is changed in place.
            foreach (DataRow dataRow in cjobfeeconfigData.Tables["CJobFeeConfig"].Rows)
                if (dataRow.RowState == DataRowState.Added) 
                    dataRow["CJobFeeConfigID"] = this.NextCJobFeeConfigID();

            bool updated;
			try
			{
                using (CJobFeeConfigs cjobfeeconfigs = new CJobFeeConfigs())
				{
                    updated = cjobfeeconfigs.UpdateCJobFeeConfig(cjobfeeconfigData);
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
