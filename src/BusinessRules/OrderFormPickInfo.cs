/*
 * Business rules for order-form pick-info rows. The class issues six-digit IDs from the
 * "OrderFormPickInfoID" sequence, fetches rows by ID or by a WHERE clause, runs a keyword search
 * over the ID and Memo columns, and saves a DataSet once its added rows have IDs. OrderForm.Update
 * uses NextOrderFormPickInfoID when it adds pick-info rows in its transaction.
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
    /// OrderFormPickInfo Table BusinessRules
    /// </summary>
    public partial class OrderFormPickInfo
    {
        /// <summary>
        /// Formats the next sequence value to six digits with no prefix; for example, 123 becomes
        /// "000123".
        /// </summary>
        public string NextOrderFormPickInfoID()
        {
            return new Seq().GetNextValue("OrderFormPickInfoID").ToString("000000");
        }

        public Data.OrderFormPickInfoData GetOrderFormPickInfoByOrderFormPickInfoID(string id)
        {
            // A null result from the data-access load becomes an empty OrderFormPickInfoData, so
            // the caller receives a DataSet even when nothing was loaded.
            Data.OrderFormPickInfoData dataSet;

            try
            {
                using (DataAccess.OrderFormPickInfos da = new DormeVan.DataAccess.OrderFormPickInfos())
                    dataSet = da.LoadOrderFormPickInfoByOrderFormPickInfoID(id);

                // 如果未读取，创建一个空的DataSet
                if (dataSet == null) dataSet = new Data.OrderFormPickInfoData();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataSet;
        }

        /// <summary>
        /// Passes the condition through as written; QueryOrderFormPickInfo supplies a clause that
        /// begins with "WHERE".
        /// </summary>
        public Data.OrderFormPickInfoData GetOrderFormPickInfoByCondition(string condition)
        {
            Data.OrderFormPickInfoData dataSet;

            try
            {
                using (DataAccess.OrderFormPickInfos da = new DormeVan.DataAccess.OrderFormPickInfos())
                    dataSet = da.LoadOrderFormPickInfoByCondition(condition);

                // 如果未读取，创建一个空的DataSet
                if (dataSet == null) dataSet = new Data.OrderFormPickInfoData();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataSet;
        }

        /// <summary>
        /// A null factor is treated as empty and single quotes are doubled. For example, x gives
        /// WHERE (OrderFormPickInfoID LIKE '%x%' OR Memo LIKE '%x%'), and a non-empty secuString is
        /// joined after the parenthesis with AND, so it limits both alternatives.
        /// </summary>
        public Data.OrderFormPickInfoData QueryOrderFormPickInfo(string queryFactor, string secuString)
        {
            // LIKE Condition

            string likeCondition = " LIKE " + "'%" + (queryFactor ?? "").Replace("'", "''") + "%'";


            // ID Condition

            string idCondition = "OrderFormPickInfoID" + likeCondition;


            // Memo Condiction

            string memoCondition = "Memo" + likeCondition;


            // QueryOrderFormPickInfo Condiction

            string queryCondition = "WHERE " + "(" + idCondition;

            queryCondition += " OR " + memoCondition;

            queryCondition += ")";


            // SecuString Condition
            
            if (secuString != null && secuString != "")
                queryCondition += " AND " + secuString; 


            // GetOrderFormPickInfo

            Data.OrderFormPickInfoData queryOrderFormPickInfo = (new DormeVan.BusinessRules.OrderFormPickInfo()).GetOrderFormPickInfoByCondition(queryCondition);

            return queryOrderFormPickInfo;
        }

        /// <summary>
        /// Added rows each take one new sequence value as their OrderFormPickInfoID before the
        /// update, so their key is set before insertion. Rows in other states are not touched here.
        /// </summary>
        public bool Update(DataSet orderformpickinfoData)
        {
            // 检查参数
            SystemFrameworks.ApplicationAssert.CheckCondition(orderformpickinfoData != null, "orderformpickinfoData can't be null", SystemFrameworks.ApplicationAssert.LineNumber);


            // 检查是否需要修改PrimaryKey

            foreach (DataRow dr in orderformpickinfoData.Tables["OrderFormPickInfo"].Rows)
                if (dr.RowState == DataRowState.Added)
                    dr["OrderFormPickInfoID"] = NextOrderFormPickInfoID(); ;


            // 更新数据库
            try
            {
                // The data-access update runs with no caller-supplied transaction, so this save is
                // not grouped with any other table's changes.
                using (DataAccess.OrderFormPickInfos da = new DormeVan.DataAccess.OrderFormPickInfos())
                    return da.UpdateOrderFormPickInfo(orderformpickinfoData);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
