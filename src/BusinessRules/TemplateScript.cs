/*
 * Manages TemplateScript rows through the TemplateScripts data-access object. IDs come from the
 * Seq counter named TemplateScriptID as bare six-digit strings. Lookups and search return an empty
 * TemplateScriptData instead of null. Update numbers Added rows, then writes the set in one call
 * and returns its boolean.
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
	/// TemplateScript 的摘要说明。
	/// </summary>
	public class TemplateScript
	{
		public string NextTemplateScriptID()
		{
			Seq aSeq=new Seq();
			int i=aSeq.GetNextValue("TemplateScriptID");
			// The counter is padded to six digits with no prefix, so 42 becomes 000042.
			return i.ToString("000000");
		}
		/// <summary>
		/// 根据TemplateScriptID获得TemplateScript
		/// </summary>
		/// <param name="id">TemplateScriptID</param>
		/// <returns>返回TemplateScript数据的强类型对象</returns>
        public TemplateScriptData GetTemplateScriptByTemplateScriptID(string id)
        {
            TemplateScriptData aTemplateScriptData;
            try
            {
                using (DormeVan.DataAccess.TemplateScripts aTemplateScripts = new DormeVan.DataAccess.TemplateScripts())
                {
                    aTemplateScriptData = aTemplateScripts.LoadTemplateScriptByTemplateScriptID(id);
                }
                // 处理查询结果为null的情况
                if (aTemplateScriptData == null)
                {
                    aTemplateScriptData = new TemplateScriptData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // A missing ID yields an empty set, so callers should test the row count rather than
            // null.
            return aTemplateScriptData;
        }

		/// <summary>
		/// 根据Conditiont获得TemplateScript
		/// </summary>
		/// <param name="Condition">Condition</param>
		/// <returns>返回TemplateScript数据的强类型对象</returns>
        public TemplateScriptData GetTemplateScriptByCondition(string condition)
        {
            TemplateScriptData aTemplateScriptData;
            try
            {
                using (DormeVan.DataAccess.TemplateScripts aTemplateScripts = new DormeVan.DataAccess.TemplateScripts())
                {
                    aTemplateScriptData = aTemplateScripts.LoadTemplateScriptByCondition(condition);
                }
                // 处理查询结果为null的情况
                if (aTemplateScriptData == null)
                {
                    aTemplateScriptData = new TemplateScriptData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return aTemplateScriptData;
        }
        /// <summary>
        /// 查询TemplateScript
        /// </summary>
        /// <param name="queryFactor"></param>
        /// <param name="secuString"></param>
        /// <returns></returns>
        public TemplateScriptData QueryTemplateScript(string queryFactor, string secuString)
        {
            // The keyword is searched in TemplateScriptID and Memo, wrapped in % with single
            // quotes doubled. An empty keyword yields '%%' and so matches every non-null value.
            string likeStr = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition = "TemplateScriptID" + likeStr;
            condition += " OR Memo" + likeStr;
            condition = "WHERE (" + condition + ")";
            // A non-empty security string is ANDed after the parenthesized OR group, as in WHERE
            // (TemplateScriptID LIKE '%k%' OR Memo LIKE '%k%') AND followed by that string.
            if (secuString != null && secuString != "")
                condition += " AND " + secuString;
            TemplateScriptData ds = new TemplateScript().GetTemplateScriptByCondition(condition);
            return ds;
        }

		/// <summary>
		/// 修改TemplateScript,注意数据类型
		/// </summary>
		/// <param name="templatescriptData">为DataSet数据，包含数据对象TemplateScriptData</param>
		/// <returns></returns>
        public bool Update(System.Data.DataSet templatescriptData)
        {
            ApplicationAssert.CheckCondition(templatescriptData != null, "templatescriptData can't be null", ApplicationAssert.LineNumber);
            // Only Added rows are numbered, with one Seq call each; edited and deleted rows are
            // written with their existing IDs. The new IDs remain in the dataset whether or not
            // the write succeeds.
            foreach (System.Data.DataRow dataRow in templatescriptData.Tables["TemplateScript"].Rows)
                if (System.Data.DataRowState.Added == dataRow.RowState)
                    dataRow["TemplateScriptID"] = NextTemplateScriptID();
            bool bResult;
            try
            {
                using (TemplateScripts aTemplateScripts = new TemplateScripts())
                {
                    // No AcceptChanges follows the write, so row states afterwards depend on
                    // UpdateTemplateScript.
                    bResult = aTemplateScripts.UpdateTemplateScript(templatescriptData);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bResult;
        }
		


	}
}
