/*
 * Manages job records: branch-based ID generation through IDConfig, lookups and keyword search
 * that return a typed TJobData, and saves. Lookups wrap the TJobs data-access object and replace a
 * null result with an empty TJobData. Update stamps new IDs on added rows and writes them in one
 * call. Update2 saves a single job together with its TJobBalance rows inside one SQL transaction,
 * pushing the job's status onto live balance rows and the job's ID onto new ones. For that reason
 * the job row is processed before the balance rows.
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
    /// TJob 的摘要说明。
    /// </summary>
    public class TJob
    {
        /// <summary>
        /// Both ID helpers call IDConfig with the sequence name TJobID, an empty second argument
        /// and the branch ID. They differ only in calling NewID versus NextID.
        /// </summary>
        public string NewTJobID(string branchID)
        {
            return new IDConfig().NewID("TJobID", "", branchID);
        }

        public string NextTJobID(string branchID)
        {
            return new IDConfig().NextID("TJobID", "", branchID);
        }

        /// <summary>
        /// 根据TJobID获得TJob
        /// </summary>
        /// <param name="id">TJobID</param>
        /// <returns>返回TJob数据的强类型对象</returns>
        public TJobData GetTJobByTJobID(string id)
        {
            TJobData aTJobData;

            try
            {
                using (DormeVan.DataAccess.TJobs aTJobs = new DormeVan.DataAccess.TJobs())
                {
                    aTJobData = aTJobs.LoadTJobByTJobID(id);
                }
    
                // 处理查询结果为null的情况
                if (aTJobData == null)
                {
                    aTJobData = new TJobData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return aTJobData;
        }


        /// <summary>
        /// 根据Conditiont获得TJob
        /// </summary>
        /// <param name="Condition">Condition</param>
        /// <returns>返回TJob数据的强类型对象</returns>
        public TJobData GetTJobByCondition(string condition)
        {
            TJobData aTJobData;
            try
            {
                using (DormeVan.DataAccess.TJobs aTJobs = new DormeVan.DataAccess.TJobs())
                {
                    aTJobData = aTJobs.LoadTJobByCondition(condition);
                }
                // 处理查询结果为null的情况
                if (aTJobData == null)
                {
                    aTJobData = new TJobData();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return aTJobData;
        }



        /// <summary>
        /// 按查询条件查询出相应的工作单
        /// </summary>
        /// <param name="queryFactor">查询条件字符串</param>
        /// <param name="secuString">安全字符串</param>
        /// <returns>返回DataSet</returns>
        public DataSet QueryTJob(string queryFactor, string secuString)
        {
            // The keyword is wrapped in % wildcards and its single quotes are doubled so it stays
            // inside the literal. For example, ab'c becomes LIKE '%ab''c%'. A null keyword gives
            // '%%', which matches every non-null value.
            string likeStr = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition = "BLNo" + likeStr;
            condition += " OR TJobID" + likeStr;
            condition += " OR GoodsName" + likeStr;
            // The three OR terms are parenthesized so the status and security filters appended
            // below apply to all of them. For keyword x the condition starts WHERE (BLNo LIKE
            // '%x%' OR TJobID LIKE '%x%' OR GoodsName LIKE '%x%').
            condition = "WHERE (" + condition + ")";
            // An empty security string becomes the always-true 1=1, which keeps the trailing AND
            // complete. Only jobs with status Normal are searched.
            if (secuString == null || secuString == "") secuString = "1=1";
            condition += " AND TJobStatusID='Normal'";
            condition += " AND " + secuString;
            DataSet ds = GetTJobByCondition(condition);
            if (ds == null)
                ds = new TJobData();
            // AcceptChanges marks every returned row Unchanged, so passing the set straight back
            // to Update writes nothing until rows are edited.
            ds.AcceptChanges();
            return ds;
        }

        /// <summary>
        /// 修改TJob,注意数据类型
        /// </summary>
        /// <param name="tjobData">为DataSet数据，包含数据对象TJobData</param>
        /// <returns></returns>
        public bool Update(System.Data.DataSet tjobData)
        {
            ApplicationAssert.CheckCondition(tjobData != null, "tjobData can't be null", ApplicationAssert.LineNumber);
            // Each Added row gets a fresh ID derived from its own BranchID column before the
            // write. Rows in other states keep their IDs.
            foreach (System.Data.DataRow dataRow in tjobData.Tables["TJob"].Rows)
                if (System.Data.DataRowState.Added == dataRow.RowState)
                {
                    string branchID = GHelper.GetDBString(dataRow["BranchID"]);
                    string sequenceID = new IDConfig().NextID("TJobID", "", branchID);
                    dataRow["TJobID"] = sequenceID;
                }
            bool bResult;
            try
            {
                using (TJobs aTJobs = new TJobs())
                {
                    bResult = aTJobs.UpdateTJob(tjobData);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bResult;
        }

        /// <summary>
        /// 修改TJob,注意数据类型
        /// </summary>
        /// <param name="tjobData">为DataSet数据，包含数据对象TJobData</param>
        /// <param name="tjobbalancedata">为DataSet数据，包含数据对象TjobBalanceData对象</param>
        /// <returns>返回布尔型</returns>
        public bool Update2(ref DataSet tjobData,ref DataSet tjobbalancedata)
        {

            ApplicationAssert.CheckCondition(tjobData != null, "tjobData can't be null", ApplicationAssert.LineNumber);
            // Update2 works on exactly one job row. Row 0 supplies both the status and the ID
            // copied to new balance rows.
            ApplicationAssert.CheckCondition(tjobData.Tables["TJob"].Rows.Count == 1, "tjobData row count must be 1", ApplicationAssert.LineNumber);
            ApplicationAssert.CheckCondition(tjobbalancedata != null, "tjobbalancedata can't be null", ApplicationAssert.LineNumber);


            SqlConnection conn = new SqlConnection(DormeVan.Common.DormeVanConfiguration.ConnectionString);
            SqlTransaction tran = null;
            // The status is read once, before any edits, and drives every BalanceStatusID choice
            // below. Only the exact text Disabled disables; any other value yields Normal.
            string tjobStatusID = tjobData.Tables["TJob"].Rows[0]["TJobStatusID"].ToString();

            foreach (DataRow dataRow in tjobData.Tables["TJob"].Rows)
            {
                if (DataRowState.Added == dataRow.RowState)
                {
                    string branchID = GHelper.GetDBString(dataRow["BranchID"]);
                    // The job ID is assigned in this first loop so that the balance loop below can
                    // copy it into new balance rows.
                    string tJobID = NextTJobID(branchID);
                    dataRow["TJobID"] = tJobID;
                }

                if (DataRowState.Modified == dataRow.RowState)
                {
                    // When the job row was edited, its status is written to every non-deleted
                    // balance row; deleted rows are skipped because their fields cannot be set.
                    // This also turns unchanged balance rows into Modified ones, which the next
                    // loop then sees.
                    foreach (DataRow dr in tjobbalancedata.Tables["TJobBalance"].Rows)
                    {
                        if (DataRowState.Deleted == dr.RowState) continue;
                        if (tjobStatusID == "Disabled")
                            dr["BalanceStatusID"] = "Disabled";
                        else
                            dr["BalanceStatusID"] = "Normal";
                    }
                }
            }

            foreach (DataRow dataRow in tjobbalancedata.Tables["TJobBalance"].Rows)
            {
                if (DataRowState.Added == dataRow.RowState)
                {
                    if (tjobStatusID == "Disabled")
                        dataRow["BalanceStatusID"] = "Disabled";
                    else
                        dataRow["BalanceStatusID"] = "Normal";
                    dataRow["TJobBalanceID"] = new TJobBalance().NextTJobBalanceID();
                    dataRow["TJobID"] = tjobData.Tables["TJob"].Rows[0]["TJobID"];
                }


                // 工作收支
                if (DataRowState.Modified == dataRow.RowState)
                {
                    // A disabled job also clears AccountID on each modified balance row, including
                    // rows that became modified only through the status copy above. For a Normal
                    // job, modified rows keep their AccountID.
                    if (tjobStatusID == "Disabled")
                    {
                        dataRow["BalanceStatusID"] = "Disabled";
                        dataRow["AccountID"] = System.DBNull.Value;
                    }
                }

                if (DataRowState.Deleted == dataRow.RowState)
                {
                    // RejectChanges restores a deleted row's original values and state, and Delete
                    // marks it deleted again. The row stays deleted, but any edits made before
                    // deletion are dropped.
                    dataRow.RejectChanges();
                    dataRow.Delete();
                }
            }
            using (TJobs tjobs = new TJobs())
            {
                using (TJobBalances tjobbalances = new TJobBalances())
                {
                    bool bResult1 = false;
                    bool bResult2 = false;
                    try
                    {
                        // Both writes share one connection and transaction. The second update runs
                        // even when the first reports false, and the commit happens only when both
                        // succeed.
                        conn.Open();
                        tran = conn.BeginTransaction();
                        bResult1 = tjobs.UpdateTJob(tjobData, tran, conn);
                        bResult2 = tjobbalances.UpdateTJobBalance(tjobbalancedata, tran, conn);
                        if (bResult1)
                        {
                            if (bResult2)
                            {
                                tran.Commit();
                                // AcceptChanges runs only after the commit. On rollback or
                                // exception, the caller's datasets keep their pending row states,
                                // including the IDs assigned above.
                                tjobData.AcceptChanges();
                                tjobbalancedata.AcceptChanges();
                                return true;
                            }
                        }
                        tran.Rollback();
                        return false;
                    }
                    catch (Exception ex)
                    {
                        if (tran != null)
                            tran.Rollback();
                        throw ex;
                    }
                    finally
                    {
                        if (tran != null)
                            tran.Dispose();
                        conn.Close();
                        conn.Dispose();
                    }
                }
            }
        }
    }
        
}
