/*
 * Manages Template rows through the Templates data-access object, with T-prefixed IDs from the Seq
 * counter. Lookups and the keyword search substitute an empty TemplateData for null. Update
 * numbers new rows and keeps a per-row VersionNumber: new rows start at 1, and each save of an
 * edited row raises it by one.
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
	/// Template 的摘要说明。
	/// </summary>
	public class Template
	{
        public string NextTemplateID()
        {
            Seq aSeq = new Seq();
            int i = aSeq.GetNextValue("TemplateID");
            // Five-digit zero padding turns 12 into T00012. Beyond 99999 the number simply grows
            // longer.
            return "T" + i.ToString("00000");
        }
		/// <summary>
		/// 根据TemplateID获得Template
		/// </summary>
		/// <param name="id">TemplateID</param>
		/// <returns>返回Template数据的强类型对象</returns>
        public TemplateData GetTemplateByTemplateID(string id)
        {
            TemplateData aTemplateData;
            using (DormeVan.DataAccess.Templates aTemplates = new DormeVan.DataAccess.Templates())
            {
                aTemplateData = aTemplates.LoadTemplateByTemplateID(id);
            }
            // 处理查询结果为null的情况
            if (aTemplateData == null)
            {
                aTemplateData = new TemplateData();
            }
            return aTemplateData;
        }

		/// <summary>
		/// 根据Conditiont获得Template
		/// </summary>
		/// <param name="Condition">Condition</param>
		/// <returns>返回Template数据的强类型对象</returns>
        public TemplateData GetTemplateByCondition(string condition)
        {
            TemplateData aTemplateData;
            using (DormeVan.DataAccess.Templates aTemplates = new DormeVan.DataAccess.Templates())
            {
                aTemplateData = aTemplates.LoadTemplateByCondition(condition);
            }
            // 处理查询结果为null的情况
            if (aTemplateData == null)
            {
                aTemplateData = new TemplateData();
            }
            return aTemplateData;
        }

        public TemplateData QueryTemplate(string queryFactor, string secuString)
        {
            // The keyword is matched against TemplateID and TemplateDesc, with quotes doubled, so
            // a'b is searched as '%a''b%'.
            string likeStr = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition = "TemplateID" + likeStr;
            condition += " OR TemplateDesc" + likeStr;
            condition = "WHERE (" + condition + ")";
            if(secuString!=null && secuString!="")
               condition += " AND " + secuString;
            TemplateData ds = new Template().GetTemplateByCondition(condition);
            return ds;
        }


		/// <summary>
		/// 修改Template,注意数据类型
		/// </summary>
		/// <param name="templateData">为DataSet数据，包含数据对象TemplateData</param>
		/// <returns></returns>
        public bool Update(ref System.Data.DataSet templateData)
        {
            ApplicationAssert.CheckCondition(templateData != null, "templateData can't be null", ApplicationAssert.LineNumber);
            foreach (System.Data.DataRow dataRow in templateData.Tables["Template"].Rows)
            {
                if (System.Data.DataRowState.Added == dataRow.RowState)
                {
                    // New rows get an ID and version 1 here. Assigning fields keeps them Added, so
                    // the second loop does not increment them.
                    dataRow["TemplateID"] = NextTemplateID();
                    dataRow["VersionNumber"] = 1;
                }
                    
            }
            // Each Modified row's version goes up by one per save; for example, 3 becomes 4. The
            // column must already hold a number, since Convert.ToInt32 throws on DBNull.
            foreach (System.Data.DataRow dataRow in templateData.Tables["Template"].Rows)
                if (System.Data.DataRowState.Modified == dataRow.RowState)
                    dataRow["VersionNumber"] = Convert.ToInt32(dataRow["VersionNumber"])+1;
            bool bResult;

            using (Templates aTemplates = new Templates())
            {
                // The write has no try/catch around it, so data-access exceptions reach the caller
                // as thrown.
                bResult = aTemplates.UpdateTemplate(templateData);
            }
            return bResult;
        }
		


	}
}
