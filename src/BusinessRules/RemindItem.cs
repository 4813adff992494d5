/*
 * Business rules for remind-item records. The class produces six-digit IDs from the "RemindItemID"
 * sequence, reads items by ID or by a WHERE clause, builds keyword searches over the ID and Memo
 * columns, and saves a DataSet after assigning IDs to added rows.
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
    /// RemindItem Table BusinessRules
    /// </summary>
    public partial class RemindItem
    {
        public string NextRemindItemID()
        {
            // Returns only the zero-padded sequence value, at least six digits; 9 gives "000009"
            // and 1000000 gives "1000000".
            return new Seq().GetNextValue("RemindItemID").ToString("000000");
        }

        public Data.RemindItemData GetRemindItemByRemindItemID(string id)
        {
            // Unless the load throws, callers receive a non-null DataSet; when the load gives
            // null, an empty RemindItemData is returned.
            Data.RemindItemData dataSet;

            try
            {
                using (DataAccess.RemindItems da = new DormeVan.DataAccess.RemindItems())
                    dataSet = da.LoadRemindItemByRemindItemID(id);

                // 如果未读取，创建一个空的DataSet
                if (dataSet == null) dataSet = new Data.RemindItemData();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataSet;
        }

        /// <summary>
        /// The condition string is passed through unchanged, so callers supply a complete clause,
        /// as QueryRemindItem does.
        /// </summary>
        public Data.RemindItemData GetRemindItemByCondition(string condition)
        {
            Data.RemindItemData dataSet;

            try
            {
                using (DataAccess.RemindItems da = new DormeVan.DataAccess.RemindItems())
                    dataSet = da.LoadRemindItemByCondition(condition);

                // 如果未读取，创建一个空的DataSet
                if (dataSet == null) dataSet = new Data.RemindItemData();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataSet;
        }

        /// <summary>
        /// Example: queryFactor call gives WHERE (RemindItemID LIKE '%call%' OR Memo LIKE
        /// '%call%'). Single quotes are doubled, null counts as empty, and a non-empty secuString
        /// is added with AND outside the parentheses so it restricts both tests.
        /// </summary>
        public Data.RemindItemData QueryRemindItem(string queryFactor, string secuString)
        {
            // LIKE Condition

            string likeCondition = " LIKE " + "'%" + (queryFactor ?? "").Replace("'", "''") + "%'";


            // ID Condition

            string idCondition = "RemindItemID" + likeCondition;


            // Memo Condiction

            string memoCondition = "Memo" + likeCondition;


            // QueryRemindItem Condiction

            string queryCondition = "WHERE " + "(" + idCondition;

            queryCondition += " OR " + memoCondition;

            queryCondition += ")";


            // SecuString Condition
            
            if (secuString != null && secuString != "")
                queryCondition += " AND " + secuString; 


            // GetRemindItem

            Data.RemindItemData queryRemindItem = (new DormeVan.BusinessRules.RemindItem()).GetRemindItemByCondition(queryCondition);

            return queryRemindItem;
        }

        /// <summary>
        /// Each row in state Added takes one fresh RemindItemID before the data-access update runs,
        /// so inserted rows already have a key. Existing rows are left with theirs.
        /// </summary>
        public bool Update(DataSet reminditemData)
        {
            // 检查参数
            SystemFrameworks.ApplicationAssert.CheckCondition(reminditemData != null, "reminditemData can't be null", SystemFrameworks.ApplicationAssert.LineNumber);


            // 检查是否需要修改PrimaryKey

            foreach (DataRow dr in reminditemData.Tables["RemindItem"].Rows)
                if (dr.RowState == DataRowState.Added)
                    dr["RemindItemID"] = NextRemindItemID(); ;


            // 更新数据库
            try
            {
                // Saves through the data-access object with no explicit transaction, so only this
                // DataSet's changes are involved.
                using (DataAccess.RemindItems da = new DormeVan.DataAccess.RemindItems())
                    return da.UpdateRemindItem(reminditemData);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
