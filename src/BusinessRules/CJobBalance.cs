/*
 * Holds the business rules for job balance rows. It wraps the CJobBalances data-access class for
 * ID generation, lookups, free-text queries and saves, and builds two derived views on top of it.
 * GetVCCoagentAccountByCondition nets the unbilled balances (null AccountID) of the selected jobs
 * into one row per CoagentID and BranchID. SaveCAccountNewBatch takes such grouped rows and
 * re-reads the same unbilled balances. It then creates one Account row per group, stamps that
 * AccountID onto the matching balances and saves both tables in a single SQL transaction. The two
 * GetCJobBalanceInfo methods copy balances into CJobBalanceInfo rows, adding settlement status and
 * FundID from VAccount.
 */
using System;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks;
using System.Data;
using System.Data.SqlClient;

namespace DormeVan.BusinessRules
{
    /// <summary>
    /// CJobBalance服务类，用户提供针对CJobBalance实体的功能。
    /// </summary>
    public class CJobBalance
    {
        /// <summary>
        /// 获取下一个CJobBalanceID，对应级布中CJobBalance资料表的id字段
        /// </summary>
        public string NextCJobBalanceID()
        {
            // The sequence value is zero-padded to ten digits, e.g. 42 becomes "0000000042"; a
            // value with more than ten digits is printed in full.
            return new Seq().GetNextValue("CJobBalanceID").ToString("0000000000");
        }

        /// <summary>
        /// 根据指定的CJobBalanceID获取CJobBalance实体。
        /// </summary>
        /// <param name="id">指定的CJobBalanceID</param>
        /// <returns>取到的CJobBalance实体</returns>
        public CJobBalanceData GetCJobBalanceByCJobBalanceID(string id)
        {
            CJobBalanceData cjobbalanceData;

            try
            {
                using (CJobBalances cjobbalances = new CJobBalances())
                {
                    cjobbalanceData = cjobbalances.LoadCJobBalanceByCJobBalanceID(id);
                }

                // A null load result is replaced by an empty CJobBalanceData, so callers get
                // tables to read rather than null.
                if (cjobbalanceData == null)
                {
                    cjobbalanceData = new CJobBalanceData();
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return cjobbalanceData;
        }

        /// <summary>
        /// 根据指定的条件取CJobBalance实体。
        /// </summary>
        /// <param name="condition">使用SELECT语句SELECT和FROM部分之间的内容</param>
        /// <returns>取到的CJobBalance实体</returns>
        public CJobBalanceData GetCJobBalanceByCondition(string condition)
        {
            CJobBalanceData cjobbalanceData;

            try
            {
                using (CJobBalances cjobbalances = new CJobBalances())
                {
                    // The condition goes to the loader as given; every caller in this class passes
                    // a full clause that starts with WHERE.
                    cjobbalanceData = cjobbalances.LoadCJobBalanceByCondition(condition);
                }
                if (cjobbalanceData == null)
                {
                    cjobbalanceData = new CJobBalanceData();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return cjobbalanceData;

        }


        #region
        /// <summary>
        /// 创建入账批次时，把cjobbalance中的贷项按照公司及赵党网点进行合并
        /// </summary>
        /// <param name="condition">CJob的查询条件</param>
        /// <returns></returns>
       
        public DataSet GetVCCoagentAccountByCondition(string condition)
        {
            // The result is typed VCCoagentAccountData, and its VCCoagentAccount table ends up
            // with one netted row per CoagentID and BranchID pair.
            DataSet vcoagentaccountData = new VCCoagentAccountData();

            // Reads only balances not yet tied to an account, for the jobs matched by the
            // condition. The condition is spliced in after FROM CJob, so it is a WHERE clause on
            // CJob, or empty to take every job.
            DataSet dataSet = this.GetCJobBalanceByCondition(" WHERE AccountID IS NULL AND CJobID IN (SELECT CJobID FROM CJob " + condition + ")");
            // Rows are folded into their group in query order, so a group's running direction can
            // change as more rows arrive.
            foreach(DataRow dataRow in dataSet.Tables["CJobBalance"].Rows)
            {
                string coagentID = GHelper.GetDBString(dataRow["CoagentID"]);
                string branchID = GHelper.GetDBString(dataRow["BranchID"]);
                // Looks up an existing group for this coagent and branch. Groups started earlier
                // in this loop are found because their key fields were set in that earlier pass.
                DataRow[] foundRow = vcoagentaccountData.Tables["VCCoagentAccount"].Select("CoagentID='"+coagentID+"' AND BranchID='"+branchID+"'") ;
                // The first balance for a pair starts the group with that balance's own direction
                // and amount.
                if (foundRow.Length==0)
                {
                    DataRow newDataRow = vcoagentaccountData.Tables["VCCoagentAccount"].NewRow();
                    // The row is added before its fields are filled. This is harmless because
                    // Select only runs on later iterations, after CoagentID and BranchID are set.
                    vcoagentaccountData.Tables["VCCoagentAccount"].Rows.Add(newDataRow);
                    newDataRow["CoagentID"]=coagentID;
                    newDataRow["BranchID"]=branchID;
                    newDataRow["BalanceDirectionID"]=dataRow["BalanceDirectionID"];
                    newDataRow["Amount"]=dataRow["Amount"];
                }
                else
                {
                    string balancedirectionID1=GHelper.GetDBString(foundRow[0]["BalanceDirectionID"]);
                    string balancedirectionID2=GHelper.GetDBString(dataRow["BalanceDirectionID"]);

                    decimal amount1=GHelper.GetDBDecimal(foundRow[0]["Amount"]);
                    decimal amount2=GHelper.GetDBDecimal(dataRow["Amount"]);
                    // When the directions match, the amounts add, e.g. Income 100 plus Income 40
                    // gives Income 140.
                    if (balancedirectionID1==balancedirectionID2)
                    {
                        foundRow[0]["Amount"]=amount1+amount2;
                    }
                    else
                    {
                        // Opposite directions net against each other. If the incoming amount is
                        // larger, the group flips to the incoming direction: e.g. Income 100 then
                        // Payout 150 gives 100 − 150 = −50, stored as Payout 50. An exact tie
                        // stays at 0 with the group's old direction.
                        decimal amount3 = amount1 - amount2;
                        if (amount3>=0)
                        {
                            foundRow[0]["Amount"]=amount3;
                        }
                        else
                        {
                            foundRow[0]["Amount"]=Math.Abs(amount3);
                            foundRow[0]["BalanceDirectionID"]=balancedirectionID2;
                        }
                    }
                     
                }
            
            }
            // The returned rows are left in Added state; SaveCAccountNewBatch reads only their
            // CoagentID and BranchID.
            return vcoagentaccountData;
        }

        /// <summary>
        /// Creates an account batch. dsVCCoagentAccount supplies the CoagentID/BranchID groups, and
        /// the balances themselves are re-read with the condition. The condition should therefore
        /// be the job filter used to build the groups. Returns true only when the new Account rows
        /// and the updated balances both commit; failures inside the transaction roll back and
        /// return false.
        /// </summary>
        public bool SaveCAccountNewBatch(string condition,DataSet dsVCCoagentAccount,
            string accountDesc,string creator)
        {

            DataSet dsCJobBalance = GetCJobBalanceByCondition(" WHERE AccountID IS NULL AND CJobID IN (SELECT CJobID FROM CJob " + condition + ")");
            DataSet dsAccount = new AccountData();
            // The grouped row's Amount and BalanceDirectionID are not used here; only its key pair
            // is read.
            foreach(DataRow dataRow in dsVCCoagentAccount.Tables["VCCoagentAccount"].Rows)
            {
                string coagentID = GHelper.GetDBString(dataRow["CoagentID"]);
                string branchID = GHelper.GetDBString(dataRow["BranchID"]);
                //检索此收益公司网点总的收入、支出金额
                decimal incomeAmount = GHelper.GetDBDecimal(dsCJobBalance.Tables["CJobBalance"].Compute("Sum(Amount)","CoagentID='"+coagentID+"' AND BranchID='"+branchID+"' AND BalanceDirectionID='Income'"));
                decimal payoutAmount = GHelper.GetDBDecimal(dsCJobBalance.Tables["CJobBalance"].Compute("Sum(Amount)","CoagentID='"+coagentID+"' AND BranchID='"+branchID+"' AND BalanceDirectionID='Payout'"));
                // The net is recomputed from the raw balances using their literal Income and
                // Payout directions. E.g. income 300 and payout 120 give 180 Income; income 50 and
                // payout 80 give −30, stored as Payout 30. A net of zero counts as Income.
                decimal amountVal = incomeAmount-payoutAmount;
                string balanceDirectionID=""; 
                if (amountVal>=0)
                {
                    balanceDirectionID="Income";
                }
                else
                {
                    balanceDirectionID="Payout";
                }

                //循环当前账单设置到帐套
                DataSet dsBranch = new Branch().GetBranchByBranchID(branchID);
                // The branch must exist, or Rows[0] throws. Because this happens before the try
                // block, that exception reaches the caller instead of being turned into false.
                string accountBranchID = GHelper.GetDBString(dsBranch.Tables["Branch"].Rows[0]["AccountBranchID"]);
                DataRow newDataRow = dsAccount.Tables["Account"].NewRow();
                dsAccount.Tables["Account"].Rows.Add(newDataRow);
                // Each group draws its own new account ID. The ID serves as both AccountID and
                // SourceAccountID and is then written onto every matching balance row.
                string accountID=new Account().NextAccountID();
                // Account and invoice amounts are the absolute net; the sign is carried by
                // BalanceDirectionID.
                newDataRow["AccountAmount"]=Math.Abs(amountVal);//账户发生金额
                newDataRow["InvoiceAmount"]=Math.Abs(amountVal);//发票金额
                newDataRow["BalanceDirectionID"]=balanceDirectionID;
                newDataRow["AccountBranchID"]=accountBranchID; //帐套网点
                newDataRow["BranchID"]=branchID;           //登记网点
                newDataRow["Creator"]=creator;             //登记人
                // Currency, status, business type and the boolean flags are fixed values for every
                // account row created by this method.
                newDataRow["AccountMoneyTypeID"]="RMB";    //业务币种
                newDataRow["AccountDesc"]=accountDesc;     //主题
                newDataRow["AccountID"]=accountID;         //账套编号
                newDataRow["AccountStatusID"]="Normal";    //账套状态
                newDataRow["BusiTypeID"]="Customs";        //收支类型
                newDataRow["CoagentID"]=coagentID;         //对应往来单位
                // The creation time comes from SysParm and is read again for each group.
                newDataRow["CreateTime"]=new SysParm().GetSysTime();       //登记时间
                newDataRow["IsAuditing"]=false;            //是否审核
                newDataRow["IsDispart"]=false;             //是否拆分
                newDataRow["IsNotForSettle"]=false;        //是否非结算帐套
                newDataRow["IsPayApply"]=false;            //是否支付请示    
                newDataRow["IsTaxInvoice"]=false;          //是否需要发票
                newDataRow["SourceAccountID"]=accountID;   //源帐套（作为相同公司帐套的合并依据）
                
                //循环收益的对应帐套更新完应收编号
                DataRow[] foundRows = dsCJobBalance.Tables["CJobBalance"].Select("CoagentID='"+coagentID+"' AND BranchID='"+branchID+"'");
                // Only re-read balances whose pair matches this group are stamped. Balances whose
                // pair is missing from dsVCCoagentAccount keep a null AccountID and are saved
                // unchanged.
                foreach(DataRow foundRow in foundRows)
                {
                    foundRow["AccountID"]=accountID;
                }
            }//循环公司下的网点结束

            // Both updates share this connection and transaction, so accounts and balance links
            // are written together or not at all.
            SqlConnection con = new SqlConnection(DormeVanConfiguration.ConnectionString);
            SqlTransaction tx = null;
            bool updated = false;
            using(Accounts accounts=new Accounts())
            {
                using (CJobBalances cjobbalances = new CJobBalances())
                {
                    try
                    {
                        con.Open();
                        tx = con.BeginTransaction();
                        updated = accounts.UpdateAccount(dsAccount, tx, con);
                        // The &= still runs the balance update when the account update returned
                        // false; the combined result only decides between commit and rollback.
                        updated &= cjobbalances.UpdateCJobBalance(dsCJobBalance, tx, con);
                        if (updated)
                        {
                            tx.Commit();
                            // AcceptChanges runs only after a successful commit, so after a
                            // rollback both DataSets keep their pending row states.
                            dsAccount.AcceptChanges();
                            dsCJobBalance.AcceptChanges();
                            return true;
                        }
                        else
                        {
                            tx.Rollback();
                            return false;
                        }
                    }
                    catch
                    {
                        // Exceptions from opening, updating or committing are turned into false.
                        // tx is still null if the failure came before BeginTransaction.
                        if (tx != null)
                            tx.Rollback();
                        return false;
                    }
                    finally
                    {
                        // The transaction and connection are released on every exit from the try,
                        // including the early returns.
                        if (tx != null)
                            tx.Dispose();
                        con.Close();
                        con.Dispose();
                    }
                }
            }


        }

        public CJobBalanceData QueryCJobBalance(string queryFactor,string secuString)
        {
            // Builds WHERE (CJobBalanceID LIKE '%x%' OR Memo LIKE '%x%') and doubles single quotes
            // in the search text, e.g. ab'c becomes LIKE '%ab''c%'. A null or empty factor yields
            // LIKE '%%'.
            string queryFac = " LIKE '%"+(queryFactor ?? "").Replace("'", "''")+"%'";

            string cmdArgCJobBalanceID="CJobBalanceID"+queryFac;
            cmdArgCJobBalanceID=cmdArgCJobBalanceID+" OR Memo" + queryFac;
            cmdArgCJobBalanceID = "WHERE (" + cmdArgCJobBalanceID + ")";
            // A non-empty secuString is appended verbatim with AND as an extra restriction.
            if (secuString!=null && secuString!="")
                cmdArgCJobBalanceID = cmdArgCJobBalanceID + " AND " + secuString;
            // The query goes through GetCJobBalanceByCondition, so an empty set comes back rather
            // than null.
            CJobBalanceData cjobbalanceData = (new CJobBalance()).GetCJobBalanceByCondition( cmdArgCJobBalanceID);
            return cjobbalanceData;
        }
        #endregion

        /// <summary>
        /// 更新CJobBalance实体，将CJobBalance实体保存到数据库中。
        /// </summary>
        /// <param name="jobbalanceData">用户输入的CJobBalance实体，可以是XML DataSet</param>
        /// <returns>更新成功返回true，否则false</returns>
        public bool Update(DataSet jobbalanceData)
        {
            // ApplicationAssert rejects a null DataSet. Unlike the Update methods of the other
            // entity classes, no ID is assigned to added rows, so they are saved with whatever
            // CJobBalanceID they already carry.
            ApplicationAssert.CheckCondition(jobbalanceData != null, "jobbalanceData can't be null", ApplicationAssert.LineNumber);

            bool updated;
            try
            {
                using (CJobBalances cjobbalances = new CJobBalances())
                {
                    updated = cjobbalances.UpdateCJobBalance(jobbalanceData);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return updated;
        }

        #region 业务服务 本模块客户端主要调用方法,供客户端成本控制模块使用   2010年4月

        #region 根据条件获取应收应付业务实体的方法  

        /// <summary>
        /// 根据条件获取应收应付业务实体方法所对应的表示层调用的方法，
        /// 已包含应收应付金额及对应帐套是否已结算
        /// </summary>
        /// <param name="condition">取应收应付业务实体信息的条件表达式</param>
        /// <returns>返回取到CJobBalanceInfo数据集</returns>
        public DataSet GetCJobBalanceInfoByCondition(string condition)
        {

            CJobBalanceData CJobBalanceData;
            using (CJobBalances cjobbalances = new CJobBalances())
            {
                // The loader result is used directly, without the empty-set fallback that
                // GetCJobBalanceByCondition applies.
                CJobBalanceData = cjobbalances.LoadCJobBalanceByCondition(condition); ;
            }
            CJobBalanceInfoData CJobBalanceInfoData = new CJobBalanceInfoData();
            foreach (DataRow row in CJobBalanceData.Tables["CJobBalance"].Rows)
            {//循坏 添加业务数据所需参数进去.如果入账状态为已结算,(有 或 没有)帐套号码.都要通知客户端
                bool issettled = false;
                object fundId = DBNull.Value;
                object accountID = row["AccountID"];
                // A balance with an AccountID triggers one VAccount query. IsSettled becomes true
                // only when that account's AccountStatusID is exactly Settle, and FundID is copied
                // from the first matching row. With no AccountID or no VAccount row, IsSettled
                // stays false and FundID stays DBNull.
                if (accountID != DBNull.Value)
                {
                    // The account ID is quote-escaped before it is formatted into the WHERE
                    // clause.
                    DataSet ds = new VAccount().GetVAccountByCondition(String.Format(" WHERE AccountID='{0}'", accountID.ToString().Replace("'", "''")));
                    if (ds.Tables["VAccount"].Rows.Count > 0)
                    {
                        DataRow account = ds.Tables["VAccount"].Rows[0];
                        object accountStatusID = account["AccountStatusID"];

                        if (accountStatusID != DBNull.Value && accountStatusID.ToString() == "Settle")
                            issettled = true;
                        fundId = account["FundID"];
                    }
                }
                DataRow cb = CJobBalanceInfoData.Tables["CJobBalanceInfo"].NewRow();
                cb["AccountID"] = row["AccountID"];
                cb["Amount"] = row["Amount"];
                cb["BalanceDirectionID"] = row["BalanceDirectionID"];
                cb["CJobBalanceID"] = row["CJobBalanceID"];
                cb["BalanceStatusID"] = row["BalanceStatusID"];
                cb["CoagentID"] = row["CoagentID"];
                cb["CreateID"] = row["CreateID"];
                cb["CreateTime"] = row["CreateTime"];
                // The source column CFeeTypeID is exposed as FeeTypeID in the info row.
                cb["FeeTypeID"] = row["CFeeTypeID"];
                cb["CJobID"] = row["CJobID"];
                cb["CJobGoodsID"] = row["CJobGoodsID"];
                cb["Memo"] = row["Memo"];
                cb["MoneyTypeID"] = row["MoneyTypeID"];
                cb["BranchID"] = row["BranchID"];
                cb["UpdateID"] = row["UpdateID"];
                cb["UpdateTime"] = row["UpdateTime"];
                cb["TimeStamp"] = row["TimeStamp"];
                cb["Seq"] = row["Seq"];
                cb["IsSettled"] = issettled;
                cb["FundID"] = fundId;

                CJobBalanceInfoData.Tables["CJobBalanceInfo"].Rows.Add(cb);
            }
            // AcceptChanges leaves every info row Unchanged, so the set reads as freshly loaded
            // data rather than pending inserts.
            CJobBalanceInfoData.AcceptChanges();
            if (CJobBalanceInfoData == null)
            {
                CJobBalanceInfoData = new CJobBalanceInfoData();
            }
            return CJobBalanceInfoData;
        }


        #endregion


        /// <summary>
        /// 根据条件获取应收应付业务实体方法所对应的表示层调用的方法，
        /// 已包含应收应付金额及对应帐套是否已结算
        /// </summary>
        /// <param name="cjobID">业务编号</param>
        /// <returns>返回取到CJobBalanceInfo数据集</returns>
        public DataSet GetCJobBalanceInfoByCJobID(string cjobID)
        {

            CJobBalanceData CJobBalanceData;
            using (CJobBalances cjobbalances = new CJobBalances())
            {
                // Applies the same enrichment as GetCJobBalanceInfoByCondition, filtered on one
                // job. The job ID is quote-escaped, and a null ID becomes an empty string in the
                // filter.
                CJobBalanceData = cjobbalances.LoadCJobBalanceByCondition("WHERE CJobID='" + (cjobID ?? "").Replace("'", "''") + "'"); ;
            }
            CJobBalanceInfoData CJobBalanceInfoData = new CJobBalanceInfoData();
            foreach (DataRow row in CJobBalanceData.Tables["CJobBalance"].Rows)
            {//循坏 添加业务数据所需参数进去.如果入账状态为已结算,(有 或 没有)帐套号码.都要通知客户端
                bool issettled = false;
                object fundId = DBNull.Value;
                object accountID = row["AccountID"];
                if (accountID != DBNull.Value)
                {
                    // As in GetCJobBalanceInfoByCondition, settlement status and FundID come from
                    // the first VAccount row for the balance's account.
                    DataSet ds = new VAccount().GetVAccountByCondition(String.Format("WHERE AccountID='{0}'", accountID.ToString().Replace("'", "''")));
                    if (ds.Tables["VAccount"].Rows.Count > 0)
                    {
                        DataRow account = ds.Tables["VAccount"].Rows[0];
                        object accountStatusID = account["AccountStatusID"];

                        if (accountStatusID != DBNull.Value && accountStatusID.ToString() == "Settle")
                            issettled = true;
                        fundId = account["FundID"];
                    }
                }
                DataRow cb = CJobBalanceInfoData.Tables["CJobBalanceInfo"].NewRow();
                cb["AccountID"] = row["AccountID"];
                cb["Amount"] = row["Amount"];
                cb["BalanceDirectionID"] = row["BalanceDirectionID"];
                cb["CJobBalanceID"] = row["CJobBalanceID"];
                cb["BalanceStatusID"] = row["BalanceStatusID"];
                cb["CoagentID"] = row["CoagentID"];
                cb["CreateID"] = row["CreateID"];
                cb["CreateTime"] = row["CreateTime"];
                cb["FeeTypeID"] = row["CFeeTypeID"];
                cb["CJobID"] = row["CJobID"];
                cb["CJobGoodsID"] = row["CJobGoodsID"];
                cb["Memo"] = row["Memo"];
                cb["MoneyTypeID"] = row["MoneyTypeID"];
                cb["BranchID"] = row["BranchID"];
                cb["UpdateID"] = row["UpdateID"];
                cb["UpdateTime"] = row["UpdateTime"];
                cb["TimeStamp"] = row["TimeStamp"];
                cb["Seq"] = row["Seq"];
                cb["IsSettled"] = issettled;
                cb["FundID"] = fundId;

                CJobBalanceInfoData.Tables["CJobBalanceInfo"].Rows.Add(cb);
            }
            // Rows are marked Unchanged before the set is returned.
            CJobBalanceInfoData.AcceptChanges();
            if (CJobBalanceInfoData == null)
            {
                CJobBalanceInfoData = new CJobBalanceInfoData();
            }
            return CJobBalanceInfoData;
        }
       

        #endregion
    }
}
