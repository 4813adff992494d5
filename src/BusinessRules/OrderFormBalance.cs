/*
 * Business rules for order-form balance rows. The class hands out six-digit IDs from the
 * "OrderFormBalanceID" sequence, loads rows by ID or by a caller-built WHERE clause, and searches
 * the ID and Memo columns for a keyword. Its Update saves a DataSet after giving each added row a
 * fresh ID. OrderForm.Update also calls NextOrderFormBalanceID for the balance rows it adds.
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
    /// OrderFormBalance Table BusinessRules
    /// </summary>
    public partial class OrderFormBalance
    {
        /// <summary>
        /// Only zero-padding is applied, with no prefix: a sequence value of 7 gives "000007", and
        /// values above 999999 keep all their digits.
        /// </summary>
        public string NextOrderFormBalanceID()
        {
            return new Seq().GetNextValue("OrderFormBalanceID").ToString("000000");
        }

        /// <summary>
        /// 根据订舱明细ID获取订舱明细资料
        /// </summary>
        /// <param name="id">订舱明细ID</param>
        /// <returns></returns>
        public Data.OrderFormBalanceData GetOrderFormBalanceByOrderFormBalanceID(string id)
        {
            // Unless the load throws, the caller gets a DataSet back; a null result is replaced by
            // an empty OrderFormBalanceData.
            Data.OrderFormBalanceData dataSet;

            try
            {
                using (DataAccess.OrderFormBalances da = new DormeVan.DataAccess.OrderFormBalances())
                    dataSet = da.LoadOrderFormBalanceByOrderFormBalanceID(id);

                // 如果未读取，创建一个空的DataSet
                if (dataSet == null) dataSet = new Data.OrderFormBalanceData();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataSet;
        }

        /// <summary>
        /// The condition is handed on untouched, so it must be a full clause such as the "WHERE
        /// ..." text QueryOrderFormBalance builds.
        /// </summary>
        public Data.OrderFormBalanceData GetOrderFormBalanceByCondition(string condition)
        {
            Data.OrderFormBalanceData dataSet;

            try
            {
                using (DataAccess.OrderFormBalances da = new DormeVan.DataAccess.OrderFormBalances())
                    dataSet = da.LoadOrderFormBalanceByCondition(condition);

                // 如果未读取，创建一个空的DataSet
                if (dataSet == null) dataSet = new Data.OrderFormBalanceData();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataSet;
        }

        /// <summary>
        /// Example: queryFactor ab gives WHERE (OrderFormBalanceID LIKE '%ab%' OR Memo LIKE
        /// '%ab%'), followed by AND and secuString when that is non-empty. Quotes in the factor are
        /// doubled, and a null factor is treated as empty.
        /// </summary>
        public Data.OrderFormBalanceData QueryOrderFormBalance(string queryFactor, string secuString)
        {
            // LIKE Condition

            string likeCondition = " LIKE " + "'%" + (queryFactor ?? "").Replace("'", "''") + "%'";


            // ID Condition

            string idCondition = "OrderFormBalanceID" + likeCondition;


            // Memo Condiction

            string memoCondition = "Memo" + likeCondition;


            // QueryOrderFormBalance Condiction

            string queryCondition = "WHERE " + "(" + idCondition;

            queryCondition += " OR " + memoCondition;

            queryCondition += ")";


            // SecuString Condition
            
            if (secuString != null && secuString != "")
                queryCondition += " AND " + secuString; 


            // GetOrderFormBalance

            Data.OrderFormBalanceData queryOrderFormBalance = (new DormeVan.BusinessRules.OrderFormBalance()).GetOrderFormBalanceByCondition(queryCondition);

            return queryOrderFormBalance;
        }

        /// <summary>
        /// Only rows in state Added get a new OrderFormBalanceID, one sequence value each, before
        /// the data-access update runs, so inserted rows already carry their key. Modified and
        /// deleted rows keep theirs.
        /// </summary>
        public bool Update(DataSet orderformbalanceData)
        {
            // 检查参数
            SystemFrameworks.ApplicationAssert.CheckCondition(orderformbalanceData != null, "orderformbalanceData can't be null", SystemFrameworks.ApplicationAssert.LineNumber);


            // 检查是否需要修改PrimaryKey

            foreach (DataRow dr in orderformbalanceData.Tables["OrderFormBalance"].Rows)
                if (dr.RowState == DataRowState.Added)
                    dr["OrderFormBalanceID"] = NextOrderFormBalanceID(); ;


            // 更新数据库
            try
            {
                // This save passes no transaction or connection, unlike OrderForm.Update, which
                // writes balance rows inside its own transaction.
                using (DataAccess.OrderFormBalances da = new DormeVan.DataAccess.OrderFormBalances())
                    return da.UpdateOrderFormBalance(orderformbalanceData);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
