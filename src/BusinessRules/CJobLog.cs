/*
 * Wraps the CJobLogs data-access class for job log rows. It provides six-digit sequence IDs and
 * lookups by ID, by condition, or by a text search on CJobLogID and Memo. Saves first number added
 * rows. Lookups give an empty CJobLogData rather than null.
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
	/// CJobLog服务类，用户提供针对CJobLog实体的功能。
	/// </summary>
	public class CJobLog
	{
		/// <summary>
		/// 获取下一个CJobLogID，对应级布中CJobLog资料表的id字段
		/// </summary>

		public string NextCJobLogID()
		{
			// Pads the sequence value to six digits, e.g. 5 becomes "000005".
			return new Seq().GetNextValue("CJobLogID").ToString("000000");
		}


		/// <summary>
        /// 根据指定的CJobLogID获取CJobLog实体。
		/// </summary>
        /// <param name="id">指定的CJobLogID</param>
		/// <returns>取到的CJobLog实体</returns>
		public CJobLogData GetCJobLogByCJobLogID(string id)
		{
            CJobLogData cjoblogData;

			try
			{
				using (CJobLogs cjoblogs = new CJobLogs())
				{
                    cjoblogData = cjoblogs.LoadCJobLogByCJobLogID(id);
				}

				// Null from the loader is turned into an empty CJobLogData.
				if(cjoblogData == null)
				{
                    cjoblogData = new CJobLogData();
				}
			}
			catch(Exception e)
			{
				throw e;
			}

			return  cjoblogData;
		}

		/// <summary>
		/// 根据指定的条件取CJobLog实体。
		/// </summary>
        /// <param name="condition">使用SELECT语句SELECT和FROM部分之间的内容</param>
		/// <returns>取到的CJobLog实体</returns>
		public CJobLogData GetCJobLogByCondition(string condition)
		{
            CJobLogData cjoblogData;

			try
			{
				using (CJobLogs cjoblogs = new CJobLogs())
				{
                    cjoblogData = cjoblogs.LoadCJobLogByCondition(condition);
				}
				if(cjoblogData == null)
				{
                    cjoblogData = new CJobLogData();
				}
			}
			catch(Exception e)
			{
				throw e;
			}
			return  cjoblogData;

		}

        public CJobLogData QueryCJobLog(string queryFactor,string secuString)
		{
			// The search text is quote-escaped and wrapped in %, e.g. x'y becomes LIKE '%x''y%'; a
			// null factor matches with LIKE '%%'.
			string queryFac = " LIKE '%"+(queryFactor ?? "").Replace("'", "''")+"%'";

			string cmdArgCJobLogID="CJobLogID"+queryFac;
			cmdArgCJobLogID=cmdArgCJobLogID+" OR Memo" + queryFac;
            cmdArgCJobLogID = "WHERE (" + cmdArgCJobLogID + ")";
			if (secuString!=null && secuString!="")
				cmdArgCJobLogID = cmdArgCJobLogID + " AND " + secuString;
            CJobLogData cjoblogData = (new CJobLog()).GetCJobLogByCondition( cmdArgCJobLogID);
			return cjoblogData;
		}


		/// <summary>
		/// 更新CJobLog实体，将CJobLog实体保存到数据库中。
		/// </summary>
        /// <param name="cjoblogData">用户输入的CJobLog实体，可以是XML DataSet</param>
		/// <returns>更新成功返回true，否则false</returns>
		public bool Update(DataSet cjoblogData)
		{
            ApplicationAssert.CheckCondition(cjoblogData != null, "cjoblogData can't be null", ApplicationAssert.LineNumber);

            // Each row in Added state receives a new CJobLogID before saving; rows in other states
            // are left as they are.
            foreach (DataRow dataRow in cjoblogData.Tables["CJobLog"].Rows)
                if (dataRow.RowState == DataRowState.Added) 
                    dataRow["CJobLogID"] = this.NextCJobLogID();

            bool updated;
			try
			{
                using (CJobLogs cjoblogs = new CJobLogs())
				{
                    updated = cjoblogs.UpdateCJobLog(cjoblogData);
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
