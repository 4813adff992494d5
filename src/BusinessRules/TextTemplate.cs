/*
 * Manages TextTemplate rows through the TextTemplates data-access object. Lookups and the keyword
 * search return an empty TextTemplateData rather than null, and Update writes the given set in one
 * call. Unlike the other business classes here, it generates no IDs, so Added rows are saved with
 * whatever TextTemplateID they already carry.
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
	/// TextTemplate 的摘要说明。
	/// </summary>
	public class TextTemplate
	{

		/// <summary>
		/// 根据TextTemplateID获得TextTemplate
		/// </summary>
		/// <param name="id">TextTemplateID</param>
		/// <returns>返回TextTemplate数据的强类型对象</returns>
        public TextTemplateData GetTextTemplateByTextTemplateID(string id)
        {
            TextTemplateData aTextTemplateData;
            try
            {
                using (DormeVan.DataAccess.TextTemplates aTextTemplates = new DormeVan.DataAccess.TextTemplates())
                {
                    aTextTemplateData = aTextTemplates.LoadTextTemplateByTextTemplateID(id);
                }
                // 处理查询结果为null的情况
                if (aTextTemplateData == null)
                {
                    aTextTemplateData = new TextTemplateData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Callers can count rows on the result without a null check; a missing ID gives an
            // empty set.
            return aTextTemplateData;
        }

		/// <summary>
		/// 根据Conditiont获得TextTemplate
		/// </summary>
		/// <param name="Condition">Condition</param>
		/// <returns>返回TextTemplate数据的强类型对象</returns>
        public TextTemplateData GetTextTemplateByCondition(string condition)
        {
            TextTemplateData aTextTemplateData;
            try
            {
                using (DormeVan.DataAccess.TextTemplates aTextTemplates = new DormeVan.DataAccess.TextTemplates())
                {
                    aTextTemplateData = aTextTemplates.LoadTextTemplateByCondition(condition);
                }
                // 处理查询结果为null的情况
                if (aTextTemplateData == null)
                {
                    aTextTemplateData = new TextTemplateData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return aTextTemplateData;
        }
        /// <summary>
        /// 查询TextTemplate
        /// </summary>
        /// <param name="queryFactor"></param>
        /// <param name="secuString"></param>
        /// <returns></returns>
        public TextTemplateData QueryTextTemplate(string queryFactor, string secuString)
        {
            // Quotes are doubled and % wildcards are added around the keyword. Searching for 10%
            // therefore gives LIKE '%10%%', where the user's own % also acts as a wildcard.
            string likeStr = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition = "TextTemplateID" + likeStr;
            condition += " OR Memo" + likeStr;
            // The OR pair over TextTemplateID and Memo is parenthesized so the optional security
            // filter after it restricts both terms. A null or empty security string adds nothing.
            condition = "WHERE (" + condition + ")";
            if (secuString != null && secuString != "")
                condition += " AND " + secuString;
            // A fresh TextTemplate instance runs the condition lookup, so the search result is
            // never null either.
            TextTemplateData ds = new TextTemplate().GetTextTemplateByCondition(condition);
            return ds;
        }

		/// <summary>
		/// 修改TextTemplate,注意数据类型
		/// </summary>
		/// <param name="texttemplateData">为DataSet数据，包含数据对象TextTemplateData</param>
		/// <returns></returns>
        public bool Update(System.Data.DataSet texttemplateData)
        {
            ApplicationAssert.CheckCondition(texttemplateData != null, "texttemplateData can't be null", ApplicationAssert.LineNumber);
            bool bResult;
            try
            {
                using (TextTemplates aTextTemplates = new TextTemplates())
                {
                    // The data-access boolean is returned as is; rows are not stamped or accepted
                    // here.
                    bResult = aTextTemplates.UpdateTextTemplate(texttemplateData);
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
