/*
 * Business rules for order-form records. The class generates "OF"-prefixed IDs from the
 * "OrderFormID" sequence, loads forms by ID or by a caller-built WHERE clause, searches the ID and
 * Memo columns for a keyword, and marks one form as finished. The two Update overloads save an
 * order form with its balance rows, its pick-info rows and, in the second overload, job-goods
 * rows, all in one SQL transaction. Added child rows get new IDs first. Inside the transaction,
 * added order-form rows get new IDs, and that order-form ID is copied onto every non-deleted child
 * row before anything is written.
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
    /// OrderForm Table BusinessRules
    /// </summary>
    public partial class OrderForm
    {
        /// <summary>
        /// Reads the current value of the "OrderFormID" sequence rather than asking for the next
        /// one, then adds one locally. It therefore shows the ID that would follow without
        /// requesting a new value. Example: a current value of 41 becomes 42, giving "OF000042".
        /// </summary>
        public string NewOrderFormID()
        {
            int curValue = new Seq().GetCurValue("OrderFormID");

            curValue++;

            // The "000000" format pads to at least six digits but never truncates, so 1234567
            // gives "OF1234567".
            return "OF" + curValue.ToString("000000");
        }

        /// <summary>
        /// Each call asks the sequence for a new value and formats it like NewOrderFormID. Both
        /// Update overloads call it once for every added order-form row.
        /// </summary>
        public string NextOrderFormID()
        {
            int nextValue = new Seq().GetNextValue("OrderFormID");

            return "OF" + nextValue.ToString("000000");
        }

        /// <summary>
        /// 根据订舱ID获取订舱资料
        /// </summary>
        /// <param name="id">订舱ID</param>
        /// <returns></returns>
        public Data.OrderFormData GetOrderFormByOrderFormID(string id)
        {
            // Unless the load throws, the caller gets a non-null DataSet. When the data-access
            // call returns null, an empty OrderFormData takes its place, so callers can read
            // Tables and Rows without a null check.
            Data.OrderFormData dataSet;

            try
            {
                // The data-access object is disposed as soon as the load finishes, before the null
                // check runs.
                using (DataAccess.OrderForms da = new DormeVan.DataAccess.OrderForms())
                    dataSet = da.LoadOrderFormByOrderFormID(id);

                // 如果未读取，创建一个空的DataSet
                if (dataSet == null) dataSet = new Data.OrderFormData();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataSet;
        }

        /// <summary>
        /// The condition text reaches the data-access layer unchanged, so it must already be a
        /// complete clause. QueryOrderForm passes one that starts with "WHERE".
        /// </summary>
        public Data.OrderFormData GetOrderFormByCondition(string condition)
        {
            Data.OrderFormData dataSet;

            try
            {
                using (DataAccess.OrderForms da = new DormeVan.DataAccess.OrderForms())
                    dataSet = da.LoadOrderFormByCondition(condition);

                // 如果未读取，创建一个空的DataSet
                if (dataSet == null) dataSet = new Data.OrderFormData();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataSet;
        }

        /// <summary>
        /// Builds one LIKE pattern and applies it to OrderFormID and Memo. A null queryFactor
        /// counts as empty, and single quotes are doubled so they stay inside the SQL literal.
        /// Example: O'K gives WHERE (OrderFormID LIKE '%O''K%' OR Memo LIKE '%O''K%'). An empty
        /// factor gives '%%', which matches any non-null value.
        /// </summary>
        public Data.OrderFormData QueryOrderForm(string queryFactor, string secuString)
        {
            // LIKE Condition

            string likeCondition = " LIKE " + "'%" + (queryFactor ?? "").Replace("'", "''") + "%'";


            // ID Condition

            string idCondition = "OrderFormID" + likeCondition;


            // Memo Condiction

            string memoCondition = "Memo" + likeCondition;


            // QueryOrderForm Condiction

            string queryCondition = "WHERE " + "(" + idCondition;

            queryCondition += " OR " + memoCondition;

            // The parenthesis closes before the optional secuString, so the appended AND restricts
            // both OR branches. Without it, the AND would bind only to the Memo test. A null or
            // empty secuString adds nothing.
            queryCondition += ")";


            // SecuString Condition
            
            if (secuString != null && secuString != "")
                queryCondition += " AND " + secuString; 


            // GetOrderForm

            Data.OrderFormData queryOrderForm = (new DormeVan.BusinessRules.OrderForm()).GetOrderFormByCondition(queryCondition);

            return queryOrderForm;
        }

        /// <summary>
        /// 完成指定ID的订舱信息（并修改状态）
        /// </summary>
        /// <param name="ofID"></param>
        /// <returns></returns>
        public bool FinishOrderForm(string ofID)
        {
            // 检查订舱ID
            SystemFrameworks.ApplicationAssert.CheckCondition(ofID != null && ofID != "", "ofID can't be null", SystemFrameworks.ApplicationAssert.LineNumber);

            // 获得指定的订舱信息
            DataSet dsOF = GetOrderFormByOrderFormID(ofID);

            // 只能编辑一条订舱信息
            SystemFrameworks.ApplicationAssert.CheckCondition(dsOF != null && dsOF.Tables["OrderForm"].Rows.Count == 1, "dsOF Row Count must be 1", SystemFrameworks.ApplicationAssert.LineNumber);

            // 设置订舱信息（取得Order对象）
            DataRow orderFormRow = dsOF.Tables["OrderForm"].Rows[0];
            {
                // 修改订舱单状态

                orderFormRow["OrderFormStatusID"] = "Finish";

            }


            // 修改订舱信息
            try
            {
                // The loaded DataSet holds exactly the one row whose OrderFormStatusID was set to
                // "Finish", so this call writes back that change. It uses the data-access object's
                // own connection, not a shared transaction.
                using (DataAccess.OrderForms da = new DormeVan.DataAccess.OrderForms())
                    return da.UpdateOrderForm(dsOF);
            }
            catch (Exception e)
            {
                throw e;
            }



        }

        /// <summary>
        /// Saves an order form together with its balance and pick-info rows as one unit. The
        /// order-form table must hold at least one row, because its first row is read inside the
        /// try without a row-count check. The DataSets are not replaced, only modified in place.
        /// </summary>
        public bool Update(ref DataSet orderformData, ref DataSet ofBalanceData, ref DataSet ofPickInfoData)
        {
            // 检查参数
            SystemFrameworks.ApplicationAssert.CheckCondition(orderformData != null, "orderformData can't be null", SystemFrameworks.ApplicationAssert.LineNumber);
            SystemFrameworks.ApplicationAssert.CheckCondition(ofBalanceData != null, "ofBalanceData can't be null", SystemFrameworks.ApplicationAssert.LineNumber);
            SystemFrameworks.ApplicationAssert.CheckCondition(ofPickInfoData != null, "ofPickInfoData can't be null", SystemFrameworks.ApplicationAssert.LineNumber);


            // 检查是否需要修改PrimaryKey
            
            // OrderFormBalance
            foreach (DataRow dr in ofBalanceData.Tables["OrderFormBalance"].Rows)
                if (dr.RowState == DataRowState.Added)
                    dr["OrderFormBalanceID"] = new BusinessRules.OrderFormBalance().NextOrderFormBalanceID();

            // OrderFormPickInfo
            foreach (DataRow dr in ofPickInfoData.Tables["OrderFormPickInfo"].Rows)
                if (dr.RowState == DataRowState.Added)
                    dr["OrderFormPickInfoID"] = new BusinessRules.OrderFormPickInfo().NextOrderFormPickInfoID(); 

            // 更新数据库
            SqlConnection connection = new SqlConnection(DormeVanConfiguration.ConnectionString);

            // Stays null until BeginTransaction succeeds. This lets the catch and finally blocks
            // tell whether there is anything to roll back or dispose; a failure in Open leaves it
            // null.
            SqlTransaction transaction = null;

            try
            {
                // Results are combined with &=, which evaluates both sides. Every data-access
                // update therefore still runs after an earlier one returns false, and the single
                // check afterwards rolls them all back together.
                bool success;

                // 创建DataAccess对象
                using (DataAccess.OrderForms orderformDA = new DormeVan.DataAccess.OrderForms())
                {
                    using (DataAccess.OrderFormBalances ofBalanceDA = new DormeVan.DataAccess.OrderFormBalances())
                    {
                        using (DataAccess.OrderFormPickInfos ofPickInfoDA = new DormeVan.DataAccess.OrderFormPickInfos())
                        {
                            // begin transaction
                            connection.Open();
                            // All three data-access calls below receive this same transaction and
                            // connection, so their writes commit or roll back together.
                            transaction = connection.BeginTransaction();

                            // Child OrderForm ID
                            string childOrderFormID = GHelper.GetDBString(orderformData.Tables["OrderForm"].Rows[0]["OrderFormID"]);

                            // 更新所有订舱信息,生成OrderFormID
                            foreach (DataRow orderformRow in orderformData.Tables["OrderForm"].Rows)
                                if (DataRowState.Added == orderformRow.RowState)
                                {
                                    // The value starts as the first row's existing OrderFormID and
                                    // is replaced for each added row, so with several added rows
                                    // the children get the last ID generated. Example: a Modified
                                    // row OF000010 leaves the children on OF000010, while an Added
                                    // row takes a fresh ID such as OF000042 and the children get
                                    // that.
                                    childOrderFormID = NextOrderFormID();       // 获得流水号并加一

                                    orderformRow["OrderFormID"] = childOrderFormID;
                                }

                            // 更新所有订舱明细信息
                            foreach (DataRow dr in ofBalanceData.Tables["OrderFormBalance"].Rows)
                                if (dr.RowState != DataRowState.Deleted)
                                    dr["OrderFormID"] = childOrderFormID;

                            // 更新所有订舱提櫃信息
                            foreach (DataRow dr in ofPickInfoData.Tables["OrderFormPickInfo"].Rows)
                                if (dr.RowState != DataRowState.Deleted)
                                    dr["OrderFormID"] = childOrderFormID;


                            // 更新(insert）主档
                            success = orderformDA.UpdateOrderForm(orderformData, transaction, connection);

                            // 更新（insert)明细
                            success &= ofBalanceDA.UpdateOrderFormBalance(ofBalanceData, transaction, connection);

                            // 更新（insert）提柜信息
                            success &= ofPickInfoDA.UpdateOrderFormPickInfo(ofPickInfoData, transaction, connection);

                            // 提交
                            if (success)
                            {
                                // Commit happens before AcceptChanges. Accepting first would mark
                                // every row Unchanged, so a failed commit would leave the DataSets
                                // no longer showing what still needed saving.
                                transaction.Commit();

                                // 提交DataSet的修改
                                orderformData.AcceptChanges();
                                ofBalanceData.AcceptChanges();
                                ofPickInfoData.AcceptChanges();

                                return true;
                            }
                            else
                            {
                                // On a false result nothing is committed and AcceptChanges is not
                                // called. The DataSets keep their pending row states, including
                                // the IDs assigned above.
                                transaction.Rollback();
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                throw ex;
            }
            finally
            {
                // Runs on every exit, including the returns inside the try, so the transaction and
                // connection are released whether the save committed, rolled back or threw.
                if (transaction != null)
                    transaction.Dispose();
                connection.Close();
                connection.Dispose();
            }

        }

        /// <summary>
        /// Follows the same steps as the three-DataSet overload, with jobGoodsData written as a
        /// fourth update in the same transaction. Its rows get no generated IDs and no OrderFormID
        /// here, so they are saved as passed in.
        /// </summary>
        public bool Update(ref DataSet orderformData, ref DataSet ofBalanceData, ref DataSet ofPickInfoData, DataSet jobGoodsData)
        {
            // 检查参数
            SystemFrameworks.ApplicationAssert.CheckCondition(orderformData != null, "orderformData can't be null", SystemFrameworks.ApplicationAssert.LineNumber);
            SystemFrameworks.ApplicationAssert.CheckCondition(ofBalanceData != null, "ofBalanceData can't be null", SystemFrameworks.ApplicationAssert.LineNumber);
            SystemFrameworks.ApplicationAssert.CheckCondition(ofPickInfoData != null, "ofPickInfoData can't be null", SystemFrameworks.ApplicationAssert.LineNumber);
            SystemFrameworks.ApplicationAssert.CheckCondition(jobGoodsData != null, "jobGoodsData can't be null", SystemFrameworks.ApplicationAssert.LineNumber);


            // 检查是否需要修改PrimaryKey

            // OrderFormBalance
            foreach (DataRow dr in ofBalanceData.Tables["OrderFormBalance"].Rows)
                if (dr.RowState == DataRowState.Added)
                    dr["OrderFormBalanceID"] = new BusinessRules.OrderFormBalance().NextOrderFormBalanceID();

            // OrderFormPickInfo
            foreach (DataRow dr in ofPickInfoData.Tables["OrderFormPickInfo"].Rows)
                if (dr.RowState == DataRowState.Added)
                    dr["OrderFormPickInfoID"] = new BusinessRules.OrderFormPickInfo().NextOrderFormPickInfoID();


            // 更新数据库
            SqlConnection connection = new SqlConnection(DormeVanConfiguration.ConnectionString);

            SqlTransaction transaction = null;

            try
            {
                bool success;

                // 创建DataAccess对象
                using (DataAccess.OrderForms orderformDA = new DormeVan.DataAccess.OrderForms())
                {
                    using (DataAccess.OrderFormBalances ofBalanceDA = new DormeVan.DataAccess.OrderFormBalances())
                    {
                        using (DataAccess.OrderFormPickInfos ofPickInfoDA = new DormeVan.DataAccess.OrderFormPickInfos())
                        {
                            using (DataAccess.JobGoodss jobgoodsDA = new DormeVan.DataAccess.JobGoodss())
                            {
                                // begin transaction
                                connection.Open();
                                transaction = connection.BeginTransaction();

                                // Child OrderForm ID
                                string childOrderFormID = GHelper.GetDBString(orderformData.Tables["OrderForm"].Rows[0]["OrderFormID"]);

                                // 更新所有订舱信息,生成OrderFormID
                                foreach (DataRow orderformRow in orderformData.Tables["OrderForm"].Rows)
                                    if (DataRowState.Added == orderformRow.RowState)
                                    {
                                        // Same rule as the other overload: the last added
                                        // order-form row decides the OrderFormID copied onto
                                        // balance and pick-info rows, while job-goods rows are
                                        // left untouched.
                                        childOrderFormID = NextOrderFormID();       // 获得流水号并加一

                                        orderformRow["OrderFormID"] = childOrderFormID;
                                    }

                                // 更新所有订舱明细信息
                                foreach (DataRow dr in ofBalanceData.Tables["OrderFormBalance"].Rows)
                                    if (dr.RowState != DataRowState.Deleted)
                                        dr["OrderFormID"] = childOrderFormID;

                                // 更新所有订舱提櫃信息
                                foreach (DataRow dr in ofPickInfoData.Tables["OrderFormPickInfo"].Rows)
                                    if (dr.RowState != DataRowState.Deleted)
                                        dr["OrderFormID"] = childOrderFormID;


                                // 更新(insert）主档
                                success = orderformDA.UpdateOrderForm(orderformData, transaction, connection);

                                // 更新（insert)明细
                                success &= ofBalanceDA.UpdateOrderFormBalance(ofBalanceData, transaction, connection);

                                // 更新（insert）提柜信息
                                success &= ofPickInfoDA.UpdateOrderFormPickInfo(ofPickInfoData, transaction, connection);

                                // 货物
                                success &= jobgoodsDA.UpdateJobGoods(jobGoodsData, transaction, connection);

                                // 提交
                                if (success)
                                {
                                    transaction.Commit();

                                    // 提交DataSet的修改
                                    orderformData.AcceptChanges();
                                    ofBalanceData.AcceptChanges();
                                    ofPickInfoData.AcceptChanges();

                                    // jobGoodsData is accepted only after the shared commit,
                                    // together with the other three, so all four DataSets return
                                    // to an unchanged state at once.
                                    jobGoodsData.AcceptChanges();

                                    return true;
                                }
                                else
                                {
                                    // A false result from any of the four updates, job goods
                                    // included, rolls back every write made in this transaction.
                                    transaction.Rollback();
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                throw ex;
            }
            finally
            {
                if (transaction != null)
                    transaction.Dispose();
                connection.Close();
                connection.Dispose();
            }
        }
    }
}
