/*
 * Business rules for remind-item type-value records. The class issues six-digit IDs from the
 * "RemindItemTypeValueID" sequence, loads records by ID or by a WHERE clause, and searches the ID
 * and Memo columns for a keyword. Its Update gives added rows new IDs and then hands the DataSet
 * to the data-access layer.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using Data = DormeVan.Common.Data;
using DataAccess = DormeVan.DataAccess;
using SystemFrameworks = DormeVan.SystemFrameworks;

namespace DormeVan.BusinessRules
{
    /// <summary>
    /// RemindItemTypeValue Table BusinessRules
    /// </summary>
    public partial class RemindItemTypeValue
    {
        public string NextRemindItemTypeValueID()
        {
            // Produces a zero-padded value of at least six digits with no prefix; for example, 300
            // gives "000300".
            return new Seq().GetNextValue("RemindItemTypeValueID").ToString("000000");
        }

        public Data.RemindItemTypeValueData GetRemindItemTypeValueByRemindItemTypeValueID(string id)
        {
            // When the data-access load returns null, an empty RemindItemTypeValueData is returned
            // in its place, so the result is never null unless the load throws.
            Data.RemindItemTypeValueData dataSet;

            try
            {
                using (DataAccess.RemindItemTypeValues da = new DormeVan.DataAccess.RemindItemTypeValues())
                    dataSet = da.LoadRemindItemTypeValueByRemindItemTypeValueID(id);

                // 如果未读取，创建一个空的DataSet
                if (dataSet == null) dataSet = new Data.RemindItemTypeValueData();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataSet;
        }

        /// <summary>
        /// Forwards the condition as written; it must already start with "WHERE" or form a full
        /// clause, as QueryRemindItemTypeValue provides.
        /// </summary>
        public Data.RemindItemTypeValueData GetRemindItemTypeValueByCondition(string condition)
        {
            Data.RemindItemTypeValueData dataSet;

            try
            {
                using (DataAccess.RemindItemTypeValues da = new DormeVan.DataAccess.RemindItemTypeValues())
                    dataSet = da.LoadRemindItemTypeValueByCondition(condition);

                // 如果未读取，创建一个空的DataSet
                if (dataSet == null) dataSet = new Data.RemindItemTypeValueData();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataSet;
        }

        /// <summary>
        /// Example: queryFactor red gives WHERE (RemindItemTypeValueID LIKE '%red%' OR Memo LIKE
        /// '%red%'). A null factor is handled as empty, and apostrophes are doubled so they remain
        /// inside the quoted pattern.
        /// </summary>
        public Data.RemindItemTypeValueData QueryRemindItemTypeValue(string queryFactor, string secuString)
        {
            // LIKE Condition

            string likeCondition = " LIKE " + "'%" + (queryFactor ?? "").Replace("'", "''") + "%'";


            // ID Condition

            string idCondition = "RemindItemTypeValueID" + likeCondition;


            // Memo Condiction

            string memoCondition = "Memo" + likeCondition;


            // QueryRemindItemTypeValue Condiction

            string queryCondition = "WHERE " + "(" + idCondition;

            queryCondition += " OR " + memoCondition;

            // secuString is attached with AND only after this closing parenthesis, so it narrows
            // both the ID and the Memo match; a null or empty value adds nothing.
            queryCondition += ")";


            // SecuString Condition
            
            if (secuString != null && secuString != "")
                queryCondition += " AND " + secuString; 


            // GetRemindItemTypeValue

            Data.RemindItemTypeValueData queryRemindItemTypeValue = (new DormeVan.BusinessRules.RemindItemTypeValue()).GetRemindItemTypeValueByCondition(queryCondition);

            return queryRemindItemTypeValue;
        }

        /// <summary>
        /// Assigns one new sequence value per Added row before the update, so new rows are inserted
        /// with their RemindItemTypeValueID set. Rows that already exist keep their keys.
        /// </summary>
        public bool Update(DataSet reminditemtypevalueData)
        {
            // 检查参数
            SystemFrameworks.ApplicationAssert.CheckCondition(reminditemtypevalueData != null, "reminditemtypevalueData can't be null", SystemFrameworks.ApplicationAssert.LineNumber);


            // 检查是否需要修改PrimaryKey

            foreach (DataRow dr in reminditemtypevalueData.Tables["RemindItemTypeValue"].Rows)
                if (dr.RowState == DataRowState.Added)
                    dr["RemindItemTypeValueID"] = NextRemindItemTypeValueID(); ;


            // 更新数据库
            try
            {
                using (DataAccess.RemindItemTypeValues da = new DormeVan.DataAccess.RemindItemTypeValues())
                    return da.UpdateRemindItemTypeValue(reminditemtypevalueData);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
