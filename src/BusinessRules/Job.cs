/*
 * Business rules for jobs. The code issues job IDs, loads job rows through the Jobs adapter and
 * reshapes them into view DataSets (VJob, AgentJob, JobPart), gathers one job's detail tables into
 * a single DataSet, and saves a job with its goods, balances, logs, co-principals and affected
 * accounts in one SQL transaction. The keyword searches first apply a LIKE filter over many job
 * columns. They then widen the result with jobs reached through matching coagent names, port
 * names, document tracks, invoice numbers and file numbers, importing only job IDs not yet
 * present. Static helpers summarise goods rows into text, and gross profit converts each balance
 * with an exchange rate.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using DormeVan.Common;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using DormeVan.SystemFrameworks;

namespace DormeVan.BusinessRules
{
    /// <summary>
    /// Has no fields, so any instance can be reused or created ad hoc; several methods call new
    /// Job() on themselves, which behaves like calling this. Each method builds its own rule and
    /// adapter objects and passes WHERE-clause text to them as strings.
    /// </summary>
    public class Job
    {
        /// <summary>
        /// Asks IDConfig.NewID for an ID under the "JobID" key for the given branch, passing an
        /// empty middle argument; it opens no transaction of its own here.
        /// </summary>
        public string NewJobID(string branchID)
        {
            return new IDConfig().NewID("JobID", "", branchID);
        }

        /// <summary>
        /// Same key and branch as NewJobID, but through IDConfig.NextID, which runs without a
        /// caller-supplied transaction.
        /// </summary>
        public string NextJobID(string branchID)
        {
            return new IDConfig().NextID("JobID", "", branchID);
        }

        /// <summary>
        /// Runs NextID on the caller's connection and transaction. Update uses this overload so the
        /// new job ID is allocated inside the same transaction that inserts the job and its child
        /// rows.
        /// </summary>
        public string NextJobID(string branchID, SqlTransaction tx, SqlConnection conn)
        {
            return new IDConfig().NextID("JobID", "", branchID, tx, conn);
        }

        /// <summary>
        /// Loads a job by ID through the Jobs adapter. When the adapter returns null, it
        /// substitutes an empty JobData, so callers can index Tables["Job"] and iterate its rows
        /// without a null check.
        /// </summary>
        public JobData GetJobByJobID(string id)
        {
            JobData result;

            try
            {
                // The adapter is disposed before the loaded DataSet is used, so the result is read
                // only after the using block ends.
                using (Jobs rule = new Jobs())
                {
                    result = rule.LoadJobByJobID(id);
                }
                if (result == null)
                    result = new JobData();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// Same pattern as GetJobByJobID, but the condition is raw clause text handed unchanged to
        /// LoadJobByCondition. Callers in this class pass strings that start with "WHERE",
        /// including any ordering.
        /// </summary>
        public JobData GetJobByCondition(string condition)
        {
            JobData result;

            try
            {
                using (Jobs rule = new Jobs())
                {
                    result = rule.LoadJobByCondition(condition);
                }
                if (result == null)
                    result = new JobData();
            }
            catch (Exception ex)
            {
                throw ex;
            }


            return result;
        }

        /// <summary>
        /// Builds a VJob view: each Job row is copied column by column into a new VJob row, and a
        /// computed GrossProfit is added. A null load becomes an empty JobData, so no rows yields
        /// an empty VJobData.
        /// </summary>
        public DataSet GetVJobByCondition(string condition)
        {
            try
            {
                JobData jobData;

                using (Jobs rule = new Jobs())
                {
                    jobData = rule.LoadJobByCondition(condition);
                }
                if (jobData == null)
                    jobData = new JobData();

                VJobData retValue = new VJobData();
                // One VJob row is produced per Job row, in the same order as the loaded rows.
                foreach (DataRow row in jobData.Tables["Job"].Rows)
                {
                    // The row is added to the table before its columns are filled; the assignments
                    // that follow write straight into the attached row.
                    DataRow newRow = retValue.Tables["VJob"].NewRow();
                    retValue.Tables["VJob"].Rows.Add(newRow);
                    newRow["AgentID"] = row["AgentID"];
                    newRow["BranchID"] = row["BranchID"];
                    newRow["CargoID"] = row["CargoID"];
                    newRow["CarrierID"] = row["CarrierID"];
                    newRow["ClearanceDate"] = row["ClearanceDate"];
                    newRow["ClosingDate"] = row["ClosingDate"];
                    newRow["ComDescribe"] = row["ComDescribe"];
                    newRow["ConsigneeID"] = row["ConsigneeID"];
                    newRow["ConsolID"] = row["ConsolID"];
                    newRow["ContainerInfo"] = row["ContainerInfo"];
                    newRow["ContainerVolume"] = row["ContainerVolume"];
                    newRow["CreateTime"] = row["CreateTime"];
                    newRow["Creator"] = row["Creator"];
                    newRow["CustomerID"] = row["CustomerID"];
                    newRow["CustomModeID"] = row["CustomModeID"];
                    newRow["CustomsBrokerID"] = row["CustomsBrokerID"];
                    newRow["ETA"] = row["ETA"];
                    newRow["ETD"] = row["ETD"];
                    newRow["FinalDestination"] = row["FinalDestination"];
                    newRow["FinishDate"] = row["FinishDate"];
                    newRow["HouseBLNo"] = row["HouseBLNo"];
                    newRow["HousePayModeID"] = row["HousePayModeID"];
                    newRow["JobBLTypeID"] = row["JobBLTypeID"];
                    newRow["JobClassifyID"] = row["JobClassifyID"];
                    newRow["JobID"] = row["JobID"];
                    newRow["JobModeID"] = row["JobModeID"];
                    newRow["JobSourceID"] = row["JobSourceID"];
                    newRow["JobStatusID"] = row["JobStatusID"];
                    newRow["MasterBLNo"] = row["MasterBLNo"];
                    newRow["MasterPayModeID"] = row["MasterPayModeID"];
                    newRow["Memo"] = row["Memo"];
                    newRow["POD"] = row["POD"];
                    newRow["POL"] = row["POL"];
                    newRow["Principal"] = row["Principal"];
                    newRow["ReferenceNo"] = row["ReferenceNo"];
                    newRow["SalesID"] = row["SalesID"];
                    newRow["SettleFlagDate"] = row["SettleFlagDate"];
                    newRow["ShipperID"] = row["ShipperID"];
                    newRow["ShippingLine"] = row["ShippingLine"];
                    newRow["ShippingMark"] = row["ShippingMark"];
                    newRow["SO"] = row["SO"];
                    newRow["SourceID"] = row["SourceID"];
                    newRow["TimeStamp"] = row["TimeStamp"];
                    newRow["TransitItemID"] = row["TransitItemID"];
                    newRow["TransitModeID"] = row["TransitModeID"];
                    newRow["TransitTypeID"] = row["TransitTypeID"];
                    newRow["TruckModeID"] = row["TruckModeID"];
                    newRow["UpdateID"] = row["UpdateID"];
                    newRow["UpdateTime"] = row["UpdateTime"];
                    newRow["VesselName"] = row["VesselName"];

                    // IsIncomeSettled is written as false for every row. The jobID read here feeds
                    // the profit calculation below.
                    bool isSettle = false;
                    string jobID = GHelper.GetDBString(newRow["JobID"]);
                    newRow["IsIncomeSettled"] = isSettle;
                    // SettleFlagDate, taken from the source row and converted to a DateTime, is
                    // the date CalcJobGrossProfit uses to pick exchange rates.
                    DateTime dtSettleDate = Convert.ToDateTime(GHelper.GetDBDateTime(row["SettleFlagDate"]));
                    // Each row triggers CalcJobGrossProfit, which reloads all exchange rates and
                    // that job's balances. Database work therefore grows with the number of jobs
                    // returned.
                    newRow["GrossProfit"] = CalcJobGrossProfit(jobID, dtSettleDate);
                }
                return retValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// Produces the agent-facing job list. Several columns are renamed (ClosingDate becomes
        /// CloseDate, ComDescribe becomes GoodsDesc), and code, coagent and port IDs are replaced
        /// by display names through per-row lookups. A column whose lookup finds nothing is left
        /// unset rather than filled with the ID.
        /// </summary>
        public DataSet GetAgentJobByCondition(string condition)
        {
            DataSet retValue = new AgentJobData();
            DataSet jobData = GetJobByCondition(condition);

            // GetJobByCondition never hands back null here, because it substitutes an empty
            // JobData; a condition with no matches simply produces no AgentJob rows.
            foreach (DataRow row in jobData.Tables["Job"].Rows)
            {
                DataRow newRow = retValue.Tables["AgentJob"].NewRow();
                retValue.Tables["AgentJob"].Rows.Add(newRow);
                newRow["CloseDate"] = row["ClosingDate"];
                newRow["ContainerVolume"] = row["ContainerVolume"];
                newRow["VesselName"] = row["VesselName"];
                newRow["ETA"] = row["ETA"];
                newRow["ETD"] = row["ETD"];
                newRow["FinalDestination"] = row["FinalDestination"];
                newRow["GoodsDesc"] = row["ComDescribe"];
                newRow["HouseBLNo"] = row["HouseBLNo"];
                newRow["JobID"] = row["JobID"];
                newRow["MasterBLNo"] = row["MasterBLNo"];
                newRow["ReferenceNo"] = row["ReferenceNo"];
                newRow["ShippingLine"] = row["ShippingLine"];
                newRow["SO"] = row["SO"];
                newRow["Principal"] = row["Principal"];

                //根据TransitItemID查找TransitItem
                string transitItemID = GHelper.GetDBString(row["TransitItemID"]);
                // The TransitItem code table is fetched again for every job row. The first row
                // whose ID equals the job's TransitItemID supplies DefEN.
                DataSet codeTable = new CodeTable().GetCodeTableByTableName("TransitItem");
                DataRow[] drs = codeTable.Tables[0].Select("ID='" + transitItemID + "'");
                if (drs.Length > 0)
                {
                    newRow["TransitItem"] = drs[0]["DefEN"];
                }

                //根据TransitModeID找出TransitMode
                string transitModeID = GHelper.GetDBString(row["TransitModeID"]);
                // Same lookup pattern against the TransitMode code table, writing DefEN into
                // TransitMode when a matching ID exists.
                codeTable = new CodeTable().GetCodeTableByTableName("TransitMode");
                drs = codeTable.Tables[0].Select("ID='" + transitModeID + "'");
                if (drs.Length > 0)
                {
                    newRow["TransitMode"] = drs[0]["DefEN"];
                }

                //根据shipperID找出shipper
                string shipperID = GHelper.GetDBString(row["ShipperID"]);
                // Each party lookup (shipper, consignee, carrier, cargo) is a separate query by
                // coagent ID. The first returned row's CoagentNameEN is used, and a null set or an
                // empty first table leaves the column untouched.
                DataSet dtCoagent = new Coagent().GetCoagentByCoagentID(shipperID);
                if (dtCoagent != null && dtCoagent.Tables[0].Rows.Count > 0)
                {
                    newRow["Shipper"] = dtCoagent.Tables[0].Rows[0]["CoagentNameEN"];
                }

                //根据消费人找出consignee
                string consigneeID = GHelper.GetDBString(row["ConsigneeID"]);
                dtCoagent = new Coagent().GetCoagentByCoagentID(consigneeID);
                if (dtCoagent != null && dtCoagent.Tables[0].Rows.Count > 0)
                {
                    newRow["Consignee"] = dtCoagent.Tables[0].Rows[0]["CoagentNameEN"];
                }

                //根据承运人找出carrier
                string carrierID = GHelper.GetDBString(row["CarrierID"]);
                dtCoagent = new Coagent().GetCoagentByCoagentID(carrierID);
                if (dtCoagent != null && dtCoagent.Tables[0].Rows.Count > 0)
                {
                    newRow["Carrier"] = dtCoagent.Tables[0].Rows[0]["CoagentNameEN"];
                }

                //根据货主找出cargo
                string cargoID = GHelper.GetDBString(row["CargoID"]);
                dtCoagent = new Coagent().GetCoagentByCoagentID(cargoID);
                if (dtCoagent != null && dtCoagent.Tables[0].Rows.Count > 0)
                {
                    newRow["Cargo"] = dtCoagent.Tables[0].Rows[0]["CoagentNameEN"];
                }

                //根据目的港找出pod
                string pod = GHelper.GetDBString(row["POD"]);
                // POD and POL are not among the columns copied above. The only values they get are
                // port names found here, so an unknown port ID leaves them unset.
                dtCoagent = new Port().GetPortByPortID(pod);
                if (dtCoagent != null && dtCoagent.Tables[0].Rows.Count > 0)
                {
                    newRow["POD"] = dtCoagent.Tables[0].Rows[0]["PortName"];
                }

                //根据起运港找出pol
                string pol = GHelper.GetDBString(row["POL"]);
                dtCoagent = new Port().GetPortByPortID(pol);
                if (dtCoagent != null && dtCoagent.Tables[0].Rows.Count > 0)
                {
                    newRow["POL"] = dtCoagent.Tables[0].Rows[0]["PortName"];
                }

                //根据JobID查找提单送单
                string jobID = GHelper.GetDBString(row["JobID"]);
                // Selects only public log entries of this job, ordered by JobLogID. Their IDs are
                // joined with commas, so logs 5 and 9 give "5,9", and a job with no public logs
                // gets an empty JobLogIDInfo.
                DataSet dsJobLog = new JobLog().GetJobLogByCondition(" WHERE JobID='" + jobID + "' AND ISPUBLIC=1 ORDER BY JobLogID");
                string result = "";
                foreach (DataRow drLog in dsJobLog.Tables["JobLog"].Rows)
                {
                    if (result != "")
                        result += ",";
                    result += GHelper.GetDBString(drLog["JobLogID"]);
                }
                newRow["JobLogIDInfo"] = result;
            }

            // Marks every built row Unchanged, so the returned set carries no pending inserts if
            // it is later passed to an update path.
            retValue.AcceptChanges();

            return retValue;
        }

        /// <summary>
        /// Builds compact JobPart rows. Unlike GetAgentJobByCondition, all ports and all coagents
        /// are loaded once (WHERE 1=1 returns every row) and resolved in memory per job. The
        /// queryString is a full WHERE clause for the job table.
        /// </summary>
        public DataSet GetJobPart(string queryString)
        {
            DataSet ds = new JobPartData();
            // A fresh Job instance is equivalent to this one, since the class holds no state.
            DataSet dsJob = new Job().GetJobByCondition(queryString);
            DataSet dsPort = new Port().GetPortByCondition(" WHERE 1=1 ");

            DataSet dsCoagent = new Coagent().GetCoagentByCondition("WHERE 1=1");

            foreach (DataRow row in dsJob.Tables["Job"].Rows)
            {
                string jobID = GHelper.GetDBString(row["JobID"]);
                string agentID = GHelper.GetDBString(row["AgentID"]);
                string pol = GHelper.GetDBString(row["POL"]);
                string pod = GHelper.GetDBString(row["POD"]);
                string finalDestination = GHelper.GetDBString(row["FinalDestination"]);
                string referenceNO = GHelper.GetDBString(row["ReferenceNo"]);
                string customer = GHelper.GetDBString(row["CustomerID"]);
                string containerVolume = GHelper.GetDBString(row["ContainerVolume"]);
                //ConversionPort
                DataRow[] dr = dsPort.Tables["Port"].Select("PortID='" + pol + "'");
                if (dr.Length > 0)
                {
                    pol = GHelper.GetDBString(dr[0]["PortName"]);
                }

                // Same replacement for POD against the same in-memory port table.
                dr = dsPort.Tables["Port"].Select("PortID='" + pod + "'");
                if (dr.Length > 0)
                {
                    pod = GHelper.GetDBString(dr[0]["PortName"]);
                }

                //ConversionCoagent
                dr = dsCoagent.Tables["Coagent"].Select("CoagentID='" + customer + "'");
                if (dr.Length > 0)
                {
                    customer = GHelper.GetDBString(dr[0]["CoagentNameEN"]);
                }





                //create
                DataRow newRow = ds.Tables["JobPart"].NewRow();
                // Rows are added before being filled, so each job appears exactly once in
                // Tables["JobPart"], in load order.
                ds.Tables["JobPart"].Rows.Add(newRow);
                newRow["JobID"] = jobID;
                newRow["AgentID"] = agentID;
                newRow["POL"] = pol;
                newRow["POD"] = pod;
                newRow["ReferenceNo"] = referenceNO;
                newRow["Customer"] = customer;
                newRow["ContainerVolume"] = containerVolume;
                newRow["FinalDestination"] = finalDestination;

            }
            return ds;
        }

        /// <summary>
        /// Saves a whole job in one transaction. Precondition: all five sets are non-null, contain
        /// their named tables, and the Job table holds at least one row; only row 0 is treated as
        /// the job. Child IDs are assigned first, and balance-info edits are mirrored into
        /// JobBalance rows. Accounts touched by edited or deleted balances are then recomputed, and
        /// every set is written on one connection. The ref parameters are never reassigned; callers
        /// see results through the same DataSet objects, with new IDs filled in.
        /// </summary>
        public bool Update(ref DataSet jobData,
            ref DataSet jobGoodsData,
            ref DataSet jobBalanceInfoData,
            ref DataSet jobLogData,
            ref DataSet jobCoPrincipalData)
        {
            ApplicationAssert.CheckCondition(jobData != null, "jobData can't be null", ApplicationAssert.LineNumber);

            // The job's status is captured once; a value of "Disabled" drives the BalanceStatusID
            // written for new and modified balances below.
            string jobStatus = jobData.Tables["Job"].Rows[0]["JobStatusID"].ToString();


            // Added goods rows receive a new JobGoodsID. For an existing job, every non-deleted
            // row is stamped with the job's ID, because writing a value into a Deleted DataRow
            // throws in ADO.NET. For a new job, stamping waits until the ID is allocated inside
            // the transaction.
            foreach (DataRow row in jobGoodsData.Tables["JobGoods"].Rows)
            {
                if (row.RowState == DataRowState.Added)
                    row["JobGoodsID"] = new JobGoods().NextJobGoodsID();

                if (jobData.Tables["Job"].Rows[0].RowState != DataRowState.Added && row.RowState != DataRowState.Deleted)
                    row["JobID"] = jobData.Tables["Job"].Rows[0]["JobID"];
            }

            // Same ID assignment and JobID stamping for log rows, using JobLog.NextJobLogID.
            foreach (DataRow row in jobLogData.Tables["JobLog"].Rows)
            {
                if (row.RowState == DataRowState.Added)
                    row["JobLogID"] = new JobLog().NextJobLogID();

                if (jobData.Tables["Job"].Rows[0].RowState != DataRowState.Added && row.RowState != DataRowState.Deleted)
                    row["JobID"] = jobData.Tables["Job"].Rows[0]["JobID"];
            }

            // Same treatment for co-principal rows, using JobCoPrincipal.NextJobCoPrincipalID.
            foreach (DataRow row in jobCoPrincipalData.Tables["JobCoPrincipal"].Rows)
            {
                if (row.RowState == DataRowState.Added)
                    row["JobCoPrincipalID"] = new JobCoPrincipal().NextJobCoPrincipalID();

                if (jobData.Tables["Job"].Rows[0].RowState != DataRowState.Added && row.RowState != DataRowState.Deleted)
                    row["JobID"] = jobData.Tables["Job"].Rows[0]["JobID"];
            }

            DataSet jobBalanceData;
            // A new job has no stored balances, so it starts from an empty JobBalanceData. An
            // existing job loads its current JobBalance rows, so Modified and Deleted info rows
            // can find their counterparts by JobBalanceID.
            if (jobData.Tables["Job"].Rows[0].RowState == DataRowState.Added)
                jobBalanceData = new JobBalanceData();
            else
                jobBalanceData = new JobBalance().GetJobBalanceByCondition("WHERE JobID='" + jobData.Tables["Job"].Rows[0]["JobID"].ToString() + "'");


            // Collects each distinct non-empty account ID seen on modified or deleted balance-info
            // rows; added rows never contribute. Each collected account is recomputed further
            // down.
            System.Collections.ArrayList accountList = new System.Collections.ArrayList();
            foreach (DataRow row in jobBalanceInfoData.Tables["JobBalanceInfo"].Rows)
            {
                // Added info rows become new JobBalance rows with an ID from the "JobBalanceID"
                // sequence. They are Disabled when the job is Disabled and Normal otherwise;
                // AccountID is not copied for new balances.
                if (row.RowState == DataRowState.Added)
                {
                    DataRow newRow = jobBalanceData.Tables["JobBalance"].NewRow();
                    newRow["BalanceDirectionID"] = row["BalanceDirectionID"];
                    newRow["Amount"] = row["Amount"];
                    newRow["JobBalanceID"] = new Seq().GetNextValue("JobBalanceID");
                    if (jobStatus == "Disabled")
                        newRow["BalanceStatusID"] = "Disabled";
                    else
                        newRow["BalanceStatusID"] = "Normal";
                    newRow["CoagentID"] = row["CoagentID"];
                    newRow["FeeTypeID"] = row["FeeTypeID"];
                    newRow["JobID"] = jobData.Tables["Job"].Rows[0]["JobID"];
                    newRow["MoneyTypeID"] = row["MoneyTypeID"];
                    newRow["BranchID"] = row["BranchID"];
                    newRow["CreateID"] = row["CreateID"];
                    newRow["CreateTime"] = row["CreateTime"];
                    newRow["TimeStamp"] = row["TimeStamp"];
                    newRow["UpdateID"] = row["UpdateID"];
                    newRow["UpdateTime"] = row["UpdateTime"];
                    newRow["Memo"] = row["Memo"];
                    newRow["UnitNumber"] = row["UnitNumber"];
                    newRow["UnitPrice"] = row["UnitPrice"];
                    jobBalanceData.Tables["JobBalance"].Rows.Add(newRow);

                    // The new ID is written back into the info row, so the two sets stay linked by
                    // JobBalanceID.
                    row["JobBalanceID"] = newRow["JobBalanceID"];
                }
                else if (row.RowState == DataRowState.Modified)
                {
                    // Precondition: a JobBalance row with this ID exists in the loaded set, since
                    // drs[0] is taken without a length check.
                    DataRow[] drs = jobBalanceData.Tables["JobBalance"].Select("JobBalanceID='" + row["JobBalanceID"] + "'");
                    drs[0]["Amount"] = row["Amount"];
                    drs[0]["CoagentID"] = row["CoagentID"];
                    drs[0]["FeeTypeID"] = row["FeeTypeID"];
                    drs[0]["MoneyTypeID"] = row["MoneyTypeID"];
                    drs[0]["CreateID"] = row["CreateID"];
                    drs[0]["BranchID"] = row["BranchID"];
                    drs[0]["CreateTime"] = row["CreateTime"];
                    drs[0]["TimeStamp"] = row["TimeStamp"];
                    drs[0]["UpdateID"] = row["UpdateID"];
                    drs[0]["UpdateTime"] = row["UpdateTime"];
                    drs[0]["Memo"] = row["Memo"];
                    drs[0]["AccountID"] = row["AccountID"];
                    drs[0]["UnitNumber"] = row["UnitNumber"];
                    drs[0]["UnitPrice"] = row["UnitPrice"];
                    // For a disabled job, the balance is marked Disabled and detached from its
                    // account, overriding the AccountID copied just above.
                    if (jobStatus == "Disabled")
                    {
                        drs[0]["BalanceStatusID"] = "Disabled";
                        drs[0]["AccountID"] = DBNull.Value;
                    }

                    // The account ID comes from the info row, not from the balance row that may
                    // have just been cleared. A disabled job's former account is therefore still
                    // recomputed.
                    string accountID = GHelper.GetDBString(row["AccountID"]);
                    if (accountID != "" && !accountList.Contains(accountID))
                    {
                        accountList.Add(accountID);
                    }
                }
                else if (row.RowState == DataRowState.Deleted)
                {
                    // Current values of a Deleted row cannot be read in ADO.NET, so RejectChanges
                    // briefly restores it. Its AccountID and JobBalanceID can then be read, the
                    // matching balance row is deleted, and the info row is deleted again.
                    row.RejectChanges();
                    string deletedAccountID = GHelper.GetDBString(row["AccountID"]);
                    if (deletedAccountID != "" && !accountList.Contains(deletedAccountID))
                        accountList.Add(deletedAccountID);
                    DataRow[] drs = jobBalanceData.Tables["JobBalance"].Select("JobBalanceID='" + row["JobBalanceID"] + "'");
                    drs[0].Delete();
                    row.Delete();
                }
            }


            //update account balance direction and amount
            DataSet accountData = new AccountData();
            // Loads each affected account and adds it to accountData with LoadDataRow(..., true),
            // so it starts Unchanged. The edits below turn it Modified, which is what
            // UpdateAccount later writes. Precondition: the account exists, as Rows[0] is taken
            // directly.
            foreach (string accountID in accountList)
            {
                DataSet ds = new Account().GetAccountByAccountID(accountID);
                DataRow r = accountData.Tables[0].LoadDataRow(ds.Tables[0].Rows[0].ItemArray, true);
                decimal accountAmount = 0;

                // DataTable.Select returns only current, non-deleted rows by default, so balances
                // deleted above no longer count toward the account. Rows with direction "Income"
                // add their Amount, and every other direction subtracts.
                DataRow[] drs = jobBalanceInfoData.Tables[0].Select(string.Format(" AccountID='{0}'", accountID));
                foreach (DataRow dr in drs)
                {
                    string balanceDirection = GHelper.GetDBString(dr["BalanceDirectionID"]);
                    if (balanceDirection == "Income")
                        accountAmount += GHelper.GetDBDecimal(dr["Amount"]);
                    else
                        accountAmount -= GHelper.GetDBDecimal(dr["Amount"]);
                }

                // The sign of the net picks the direction, and the magnitude goes into both amount
                // columns. For example, Income 500 and Payout 200 give +300, so "Income" with 300;
                // Income 100 and Payout 250 give -150, so "Payout" with 150. A net of exactly 0 is
                // recorded as "Payout" with 0.
                if (accountAmount > 0)
                    r["BalanceDirectionID"] = "Income";
                else
                    r["BalanceDirectionID"] = "Payout";

                r["AccountAmount"] = Math.Abs(accountAmount);
                r["InvoiceAmount"] = Math.Abs(accountAmount);
            }


            bool bRtn = false;
            // All adapters and the single SqlConnection are disposed when the block ends; every
            // write below shares this connection and transaction.
            using (Jobs jobAdapter = new Jobs())
            using (JobGoodss goodsAdapter = new JobGoodss())
            using (JobBalances jobBalanceAdapter = new JobBalances())
            using (JobLogs logAdapter = new JobLogs())
            using (JobCoPrincipals copAdapter = new JobCoPrincipals())
            using (Accounts accAdapter = new Accounts())
            using (SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString))
            {
                // Stays null if Open or BeginTransaction throws, which is why the catch and
                // finally blocks check it before touching it.
                SqlTransaction tx = null;
                try
                {
                    conn.Open();
                    tx = conn.BeginTransaction();
                    // For a new job, the ID is allocated inside the transaction and stamped on
                    // every non-deleted child row, including the JobBalance rows created above
                    // from balance-info rows.
                    if (jobData.Tables["Job"].Rows[0].RowState == DataRowState.Added)
                    {
                        string branchID = GHelper.GetDBString(jobData.Tables["Job"].Rows[0]["BranchID"]);
                        string newID = NextJobID(branchID, tx, conn);
                        jobData.Tables["Job"].Rows[0]["JobID"] = newID;
                        foreach (DataRow r in jobGoodsData.Tables["JobGoods"].Rows)
                            if (r.RowState != DataRowState.Deleted) r["JobID"] = newID;

                        foreach (DataRow r in jobBalanceData.Tables["JobBalance"].Rows)
                            if (r.RowState != DataRowState.Deleted) r["JobID"] = newID;

                        foreach (DataRow r in jobLogData.Tables["JobLog"].Rows)
                            if (r.RowState != DataRowState.Deleted) r["JobID"] = newID;

                        foreach (DataRow r in jobCoPrincipalData.Tables["JobCoPrincipal"].Rows)
                            if (r.RowState != DataRowState.Deleted) r["JobID"] = newID;
                    }

                    // The job is written first, then goods, balances, logs, co-principals and
                    // accounts. The bool &= operator does not short-circuit, so every adapter
                    // still runs after one returns false, and the single combined result decides
                    // commit or rollback.
                    bRtn = jobAdapter.UpdateJob(jobData, tx, conn);
                    bRtn &= goodsAdapter.UpdateJobGoods(jobGoodsData, tx, conn);
                    bRtn &= jobBalanceAdapter.UpdateJobBalance(jobBalanceData, tx, conn);
                    bRtn &= logAdapter.UpdateJobLog(jobLogData, tx, conn);
                    bRtn &= copAdapter.UpdateJobCoPrincipal(jobCoPrincipalData, tx, conn);
                    bRtn &= accAdapter.UpdateAccount(accountData, tx, conn);

                    if (bRtn)
                    {
                        // Row states are accepted on every set, including jobBalanceInfoData,
                        // before Commit is called.
                        jobData.AcceptChanges();
                        jobGoodsData.AcceptChanges();
                        jobBalanceData.AcceptChanges();
                        jobBalanceInfoData.AcceptChanges();
                        jobLogData.AcceptChanges();
                        jobCoPrincipalData.AcceptChanges();
                        accountData.AcceptChanges();

                        tx.Commit();
                    }
                    else
                    {
                        // On a false result, the sets keep their pending row states, but generated
                        // child IDs and JobIDs stay written in the rows.
                        tx.Rollback();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception rolls back when a transaction exists and is then rethrown to
                    // the caller.
                    if (tx != null)
                        tx.Rollback();
                    bRtn = false;

                    throw ex;
                }
                finally
                {
                    // Runs on every path: the transaction is disposed if it was begun, and the
                    // connection is closed.
                    if (tx != null)
                        tx.Dispose();
                    conn.Close();
                }
            }

            return bRtn;
        }


        /// <summary>
        /// Writes only the Job table through the adapter's own update. There is no child handling,
        /// no ID allocation and no caller-supplied transaction, and the ref argument is never
        /// reassigned.
        /// </summary>
        public bool Update(ref DataSet jobData)
        {
            ApplicationAssert.CheckCondition(jobData != null, "jobData can't be null", ApplicationAssert.LineNumber);
            try
            {
                using (Jobs rule = new Jobs())
                {
                    return rule.UpdateJob(jobData);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// Gathers one job's details into a single DataSet of copied tables: Job, JobGoods,
        /// JobFile, JobBalanceInfo, JobTruck, VAccount, JobLog, JobDocTrack, JobCustoms and
        /// JobCoPrincipal. Copy is needed because a DataTable can belong to only one DataSet at a
        /// time. Each source table must exist under the name used.
        /// </summary>
        public DataSet GetJobInfoByJobID(string id)
        {
            DataSet retValue = new DataSet();
            DataSet ds;
            // Single quotes are doubled only for the conditions built in this method;
            // GetJobByJobID and GetJobBalanceInfoByJobID receive the raw id.
            string safeID = EscapeSqlValue(id);

            //job
            ds = new Job().GetJobByJobID(id);
            retValue.Tables.Add(ds.Tables["Job"].Copy());

            //---------------------job goods-----------------------------------------
            ds = new JobGoods().GetJobGoodsByCondition("WHERE JobID='" + safeID + "'");
            retValue.Tables.Add(ds.Tables["JobGoods"].Copy());

            //---------------------job file of managment-----------------------------------------
            ds = new JobFile().GetJobFileByCondition("WHERE JobID='" + safeID + "'");
            retValue.Tables.Add(ds.Tables["JobFile"].Copy());

            //---------------------job balance info-----------------------------------------
            ds = new JobBalance().GetJobBalanceInfoByJobID(id);
            retValue.Tables.Add(ds.Tables["JobBalanceInfo"].Copy());

            //---------------------job check truck info------------------------------------
            ds = new DBSync().GetDataSetBySPCondition("WHERE JobID='" + safeID + "'", "GetFJobMngJobTruck");
            // The stored procedure's first table is renamed so it can be fetched by name and lands
            // in the result as JobTruck.
            ds.Tables[0].TableName = "JobTruck";
            retValue.Tables.Add(ds.Tables["JobTruck"].Copy());

            //---------------------account info--------------------------------------------
            ds = new DBSync().GetDataSetBySPCondition("WHERE JobID='" + safeID + "'", "GetFJobMngAccount");
            // Same renaming for the account procedure's result, which lands in the result as
            // VAccount.
            ds.Tables[0].TableName = "VAccount";
            retValue.Tables.Add(ds.Tables["VAccount"].Copy());

            //---------------------import to agency job log---------------------------------------
            ds = new JobLog().GetJobLogByCondition("WHERE JobID='" + safeID + "' ORDER BY OperateTime");
            retValue.Tables.Add(ds.Tables["JobLog"].Copy());

            //---------------------doc track info---------------------------------------
            ds = new JobDocTrack().GetJobDocTrackByCondition("WHERE JobID='" + safeID + "'");
            retValue.Tables.Add(ds.Tables["JobDocTrack"].Copy());

            //---------------------clearance info-----------------------------------------
            ds = new JobCustoms().GetJobCustomsByCondition("WHERE JobID='" + safeID + "'");
            retValue.Tables.Add(ds.Tables["JobCustoms"].Copy());

            //---------------------job CoPrincipal info-----------------------------------------
            ds = new JobCoPrincipal().GetJobCoPrincipalByCondition("WHERE JobID='" + safeID + "'");
            retValue.Tables.Add(ds.Tables["JobCoPrincipal"].Copy());

            return retValue;
        }

        /// <summary>
        /// Summarises goods rows as text. When any row has a 20', 40' or 40HQ container, only
        /// container counts are returned, e.g. two 20' rows and one 40HQ row give "2X20' 1X40HQ "
        /// with a trailing space. Otherwise it lists pieces per pack type, then "/", total weight
        /// plus "KGS/", and total volume plus "CBM".
        /// </summary>
        public static string JobGoodsToVolume(DataSet dsJobGoods)
        {
            String retValue = String.Empty;
            Hashtable htPack = new Hashtable();
            decimal totalWeight = 0;
            decimal totalVolume = 0;
            int count20 = 0;
            int count40 = 0;
            int count40HQ = 0;

            foreach (DataRow dr in dsJobGoods.Tables["JobGoods"].Rows)
            {
                string packTypeID = Convert.ToString(dr["PackTypeID"]);
                // Null Piece, GrossWeight and Measurement values count as 0, so such rows still
                // add to the per-pack and total figures without failing.
                decimal piece = dr["Piece"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["Piece"]);
                // Pieces are summed per pack type ID, so three rows of one pack type with 5, 5 and
                // 2 pieces become a single entry of 12.
                if (htPack.Contains(packTypeID))
                {
                    htPack[packTypeID] = Convert.ToDecimal(htPack[packTypeID]) + piece;
                }
                else
                {
                    htPack.Add(packTypeID, piece);
                }
                decimal weight = dr["GrossWeight"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["GrossWeight"]);
                totalWeight += weight;

                decimal volume = dr["Measurement"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["Measurement"]);
                totalVolume += volume;

                //含有20尺
                String containerSize = Convert.ToString(dr["ContainerSizeID"]);
                // Sizes are matched as exact strings; a row with any other size is counted in none
                // of the three totals.
                if (containerSize == "20'")
                    count20++;
                //含有40尺
                if (containerSize == "40'")
                    count40++;
                //含有40HQ尺
                if (containerSize == "40HQ")
                    count40HQ++;
            }

            if (count20 > 0 || count40 > 0 || count40HQ > 0)
            {//整柜
                if (count20 > 0)
                    retValue += count20.ToString() + "X20' ";
                if (count40 > 0)
                    retValue += count40.ToString() + "X40' ";
                if (count40HQ > 0)
                    retValue += count40HQ.ToString() + "X40HQ ";
            }
            else
            {//散货
                // A pack type is printed only when exactly one code-table row has its ID, using
                // DefCN as the label. Its pieces are otherwise omitted, while its weight and
                // volume still count. Hashtable key order is unspecified, so the order of pack
                // segments is not fixed.
                DataSet dsCodeTable = new CodeTable().GetCodeTableByTableName("PackType");
                foreach (string key in htPack.Keys)
                {
                    decimal piece = Convert.ToDecimal(htPack[key]);
                    DataRow[] drCodeTables = dsCodeTable.Tables["CodeTable"].Select("ID='" + key + "'");
                    if (drCodeTables.Length == 1)
                        retValue += piece.ToString() + Convert.ToString(drCodeTables[0]["DefCN"]);
                }
                retValue += "/";
                // Totals are printed with decimal.ToString under the current culture, e.g. 1500.5
                // kg and 12.3 m³ end the text with "/1500.5KGS/12.3CBM".
                retValue += totalWeight.ToString() + "KGS/";
                retValue += totalVolume.ToString() + "CBM";
            }
            return retValue;
        }

        /// <summary>
        /// Emits one "number/size " segment per row with a recognised size, so rows C1 (20') and C2
        /// (40HQ) give "C1/20' C2/40HQ ". Rows of other sizes add nothing.
        /// </summary>
        public static String JobGoodsToContainerInfo(DataSet dsJobGoods)
        {
            String retValue = String.Empty;
            foreach (DataRow dr in dsJobGoods.Tables["JobGoods"].Rows)
            {
                string containerNumber = Convert.ToString(dr["ContainerNumber"]);
                string ContainerSize = Convert.ToString(dr["ContainerSizeID"]);
                if (ContainerSize == "20'")
                    retValue += containerNumber + "/20' ";
                if (ContainerSize == "40'")
                    retValue += containerNumber + "/40' ";
                if (ContainerSize == "40HQ")
                    retValue += containerNumber + "/40HQ ";
            }
            return retValue;
        }

        /// <summary>
        /// Passes the condition text to the "GetFJobList" stored procedure through DBSync; QueryJob
        /// reads the first table of the result.
        /// </summary>
        public DataSet GetFJobListByCondition(string condition)
        {
            return new DBSync().GetDataSetBySPCondition(condition, "GetFJobList");
        }

        /// <summary>
        /// Keyword search over the job list. A base LIKE filter over many text columns is combined
        /// with secuString, then the result is widened with jobs linked to matching coagents,
        /// ports, document tracks, invoices and files. Every extra lookup is ANDed with the same
        /// secuString.
        /// </summary>
        public DataSet QueryJob(string queryFactor, string secuString)
        {

            // For a factor ABC, relationalOperator is " LIKE '%ABC%'". Quotes are doubled, so
            // O'Neil becomes '%O''Neil%', while % and _ in the factor keep their LIKE wildcard
            // meaning.
            string relationalOperator = " LIKE '%" + EscapeSqlValue(queryFactor) + "%'";
            string queryString = "ComDescribe" + relationalOperator;
            queryString = queryString + " OR ConsigneeInfo" + relationalOperator;
            queryString = queryString + " OR FinalDestination" + relationalOperator;
            queryString = queryString + " OR JobID" + relationalOperator;
            queryString = queryString + " OR MasterBLNo" + relationalOperator;
            queryString = queryString + " OR HouseBLNo" + relationalOperator;
            queryString = queryString + " OR Memo" + relationalOperator;
            queryString = queryString + " OR NotifyPartyInfo" + relationalOperator;
            queryString = queryString + " OR ShipperInfo" + relationalOperator;
            queryString = queryString + " OR ShippingLine" + relationalOperator;
            queryString = queryString + " OR ShippingMark" + relationalOperator;
            queryString = queryString + " OR SO" + relationalOperator;
            queryString = queryString + " OR VesselName" + relationalOperator;
            queryString = queryString + " OR ReferenceNo" + relationalOperator;
            queryString = queryString + " OR ContainerInfo" + relationalOperator;
            queryString = queryString + " OR SourceID" + relationalOperator;
            // The parentheses group the whole OR list, so the appended secuString restricts every
            // alternative. The result looks like "WHERE (ComDescribe LIKE '%ABC%' OR ...) AND
            // 1=1".
            queryString = "WHERE (" + queryString + ")";
            // A null or empty secuString becomes "1=1" so the AND stays valid; any other value is
            // inserted verbatim and must be a complete boolean SQL expression.
            if (secuString == null || secuString == "")
                secuString = "1=1";
            queryString = queryString + " AND " + secuString;


            //------------以业务资料为基础扩充查询范围------------------------
            DataSet dsJob = GetFJobListByCondition(queryString);
            if (dsJob == null)
                dsJob = new DataSet();

            //--------------agent, cargo, carrier, customer, deliver, shipper -------------------
            string whereCoagentNameEN = "WHERE CoagentNameEN" + relationalOperator;
            whereCoagentNameEN = whereCoagentNameEN + " OR CoagentNameCN" + relationalOperator;
            whereCoagentNameEN = whereCoagentNameEN + " OR CoagentShort" + relationalOperator;

            // Coagents match on English name, Chinese name or short name; each match triggers its
            // own job query.
            DataSet dsCoagent = new Coagent().GetCoagentByCondition(whereCoagentNameEN);
            foreach (DataRow dr in dsCoagent.Tables["Coagent"].Rows)
            {
                string coagentID = GHelper.GetDBString(dr["CoagentID"]);
                queryString = " WHERE ({1}='{0}' OR {2}='{0}' OR {3}='{0}' OR {4}='{0}' OR {5}='{0}' OR {6}='{0}' OR {7}='{0}') AND {8}";
                // Placeholder {0} is the coagent ID, reused in all seven party-column comparisons,
                // and {8} is secuString. ID C01 gives " WHERE (AgentID='C01' OR CargoID='C01' ...
                // OR ShipperID='C01') AND 1=1".
                queryString = string.Format(queryString, coagentID, "AgentID", "CargoID", "CarrierID", "ConsigneeID", "CustomerID", "CustomsBrokerID", "ShipperID",secuString);
                DataSet jobcoaData = GetFJobListByCondition(queryString);
                foreach (DataRow r in jobcoaData.Tables[0].Rows)
                {
                    string jobID = GHelper.GetDBString(r["JobID"]);
                    // A fetched job is imported only if its JobID is not already in the result, so
                    // a job found through several routes appears once.
                    DataRow[] drs = dsJob.Tables[0].Select("JobID='" + jobID + "'");
                    if (drs.Length == 0)
                        dsJob.Tables[0].ImportRow(r);
                }

            }

            //---------------------POD, POL-----------------
            string wherePortName = "WHERE PortName" + relationalOperator;
            // Ports matching by PortName contribute jobs that use them as POD or POL, deduplicated
            // by JobID as above.
            DataSet dsPort = new Port().GetPortByCondition(wherePortName);
            foreach (DataRow dr in dsPort.Tables["Port"].Rows)
            {
                string portID = GHelper.GetDBString(dr["PortID"]);
                queryString = " WHERE ({1}='{0}' OR {2}='{0}') AND {3}";
                queryString = string.Format(queryString, portID, "POD", "POL", secuString);
                DataSet portData = GetFJobListByCondition(queryString);
                foreach (DataRow r in portData.Tables[0].Rows)
                {
                    string jobID = GHelper.GetDBString(r["JobID"]);
                    DataRow[] drs = dsJob.Tables[0].Select("JobID='" + jobID + "'");
                    if (drs.Length == 0)
                        dsJob.Tables[0].ImportRow(r);
                }
            }



            //--------------------DocTitle, DocNo-------------------
            string whereJobDocTrackTitle = "WHERE JobDocTitle" + relationalOperator;
            whereJobDocTrackTitle = whereJobDocTrackTitle + " OR JobDocNo" + relationalOperator;
            // Matches document-track titles or numbers. The presence check runs before the query,
            // so jobs already in the result cost no extra lookup, and repeated tracks of one job
            // import it only once.
            DataSet dsJobDocTrack = new JobDocTrack().GetJobDocTrackByCondition(whereJobDocTrackTitle);
            foreach (DataRow dr in dsJobDocTrack.Tables["JobDocTrack"].Rows)
            {
                string jobID = GHelper.GetDBString(dr["JobID"]);
                DataRow[] drs = dsJob.Tables[0].Select("JobID='" + jobID + "'");
                if (drs.Length == 0)
                {
                    // Fetches the one job under the same secuString; if the security condition
                    // excludes it, nothing is imported.
                    queryString = string.Format(" WHERE ({0}='{1}') AND {2}", "JobID", jobID,secuString);

                    DataSet jobcoaData = GetFJobListByCondition(queryString);
                    foreach (DataRow r in jobcoaData.Tables[0].Rows)
                        dsJob.Tables[0].ImportRow(r);
                }
            }


            //----------------------InvoiceNo------------------------------
            string whereAccountInvoice = "WHERE InvoiceNo" + relationalOperator;
            // Invoice numbers are matched on Account rows, and each account's JobID is brought in
            // through the same check-then-fetch pattern.
            DataSet dsAccount = new Account().GetAccountByCondition(whereAccountInvoice);
            foreach (DataRow dr in dsAccount.Tables["Account"].Rows)
            {
                string jobID = GHelper.GetDBString(dr["JobID"]);
                DataRow[] drs = dsJob.Tables[0].Select("JobID='" + jobID + "'");
                if (drs.Length == 0)
                {
                    queryString = string.Format(" WHERE ({0}='{1}') AND {2}", "JobID", jobID,secuString);
                    DataSet jobcoaData = GetFJobListByCondition(queryString);
                    foreach (DataRow r in jobcoaData.Tables[0].Rows)
                        dsJob.Tables[0].ImportRow(r);
                }
            }


            //----------------------JobFile FileNo-------------------
            string whereFile = "WHERE FileNo" + relationalOperator;
            whereFile = whereFile + " OR TlxReleaseNo" + relationalOperator;
            // File records match on FileNo or TlxReleaseNo before their jobs are fetched.
            DataSet dsJobFile = new JobFile().GetJobFileByCondition(whereFile);
            foreach (DataRow dr in dsJobFile.Tables["JobFile"].Rows)
            {
                string jobID = GHelper.GetDBString(dr["JobID"]);
                DataRow[] drs = dsJob.Tables[0].Select("JobID='" + jobID + "'");
                if (drs.Length == 0)
                {
                    queryString = string.Format(" WHERE ({0}='{1}') AND {2}", "JobID", jobID,secuString);

                    DataSet jobcoaData = GetFJobListByCondition(queryString);
                    foreach (DataRow r in jobcoaData.Tables[0].Rows)
                        dsJob.Tables[0].ImportRow(r);
                }
            }
            //------------------end---------------------------------------

            dsJob.AcceptChanges();
            return dsJob;
        }

        /// <summary>
        /// Same widening search as QueryJob, but over the Job table through GetJobByCondition, so
        /// rows carry the Job schema. SourceID is not searched and JobID appears twice in the OR
        /// list. There is no document-track step, and files match on FileNo only.
        /// </summary>
        public DataSet QueryAgentJob(string queryFactor, string secuString)
        {
            string relationalOperator = " LIKE '%" + EscapeSqlValue(queryFactor) + "%'";
            string queryString = "JobID" + relationalOperator;
            queryString = queryString + " OR ComDescribe" + relationalOperator;
            queryString = queryString + " OR ConsigneeInfo" + relationalOperator;
            queryString = queryString + " OR FinalDestination" + relationalOperator;
            queryString = queryString + " OR JobID" + relationalOperator;
            queryString = queryString + " OR MasterBLNo" + relationalOperator;
            queryString = queryString + " OR HouseBLNo" + relationalOperator;
            queryString = queryString + " OR Memo" + relationalOperator;
            queryString = queryString + " OR NotifyPartyInfo" + relationalOperator;
            queryString = queryString + " OR ShipperInfo" + relationalOperator;
            queryString = queryString + " OR ShippingLine" + relationalOperator;
            queryString = queryString + " OR ShippingMark" + relationalOperator;
            queryString = queryString + " OR SO" + relationalOperator;
            queryString = queryString + " OR VesselName" + relationalOperator;
            queryString = queryString + " OR ReferenceNo" + relationalOperator;
            queryString = queryString + " OR ContainerInfo" + relationalOperator;
            queryString = "WHERE (" + queryString + ")";
            if (secuString == null || secuString == "")
                secuString = "1=1";
            queryString = queryString + " AND " + secuString;


            //------------以业务资料为基础扩充查询范围------------------------
            DataSet dsJob = GetJobByCondition(queryString);
            if (dsJob == null)
                dsJob = new JobData();

            //--------------agent, cargo, carrier, customer, deliver, shipper -------------------
            string whereCoagentNameEN = "WHERE CoagentNameEN" + relationalOperator;
            whereCoagentNameEN = whereCoagentNameEN + " OR CoagentNameCN" + relationalOperator;
            whereCoagentNameEN = whereCoagentNameEN + " OR CoagentShort" + relationalOperator;

            DataSet dsCoagent = new Coagent().GetCoagentByCondition(whereCoagentNameEN);
            foreach (DataRow dr in dsCoagent.Tables["Coagent"].Rows)
            {
                string coagentID = GHelper.GetDBString(dr["CoagentID"]);
                queryString = " WHERE ({1}='{0}' OR {2}='{0}' OR {3}='{0}' OR {4}='{0}' OR {5}='{0}' OR {6}='{0}' OR {7}='{0}') AND {8}";
                queryString = string.Format(queryString, 
                    coagentID, 
                    "AgentID", "CargoID", "CarrierID", "ConsigneeID", "CustomerID", "CustomsBrokerID", "ShipperID",
                    secuString);
                // Each coagent ID gets its own Job-table query across seven party columns; results
                // merge into dsJob.Tables["Job"] only when the JobID is new.
                DataSet jobcoaData = GetJobByCondition(queryString);
                foreach (DataRow r in jobcoaData.Tables["Job"].Rows)
                {
                    string jobID = GHelper.GetDBString(r["JobID"]);
                    DataRow[] drs = dsJob.Tables["Job"].Select("JobID='" + jobID + "'");
                    if (drs.Length == 0)
                        dsJob.Tables["Job"].ImportRow(r);
                }

            }

            //---------------------POD, POL-----------------
            string wherePortName = "WHERE PortName" + relationalOperator;
            DataSet dsPort = new Port().GetPortByCondition(wherePortName);
            foreach (DataRow dr in dsPort.Tables["Port"].Rows)
            {
                string portID = GHelper.GetDBString(dr["PortID"]);
                queryString = " WHERE ({1}='{0}' OR {2}='{0}') AND {3}";
                queryString = string.Format(queryString, 
                    portID, 
                    "POD", "POL",
                    secuString);
                // Ports matching the factor add jobs using them as POD or POL, with the same JobID
                // deduplication.
                DataSet portData = GetJobByCondition(queryString);
                foreach (DataRow r in portData.Tables["Job"].Rows)
                {
                    string jobID = GHelper.GetDBString(r["JobID"]);
                    DataRow[] drs = dsJob.Tables["Job"].Select("JobID='" + jobID + "'");
                    if (drs.Length == 0)
                        dsJob.Tables["Job"].ImportRow(r);
                }
            }


            //----------------------InvoiceNo------------------------------
            string whereAccountInvoice = "WHERE InvoiceNo" + relationalOperator;
            // Accounts whose InvoiceNo matches bring in their job when it is not already listed
            // and it passes secuString.
            DataSet dsAccount = new Account().GetAccountByCondition(whereAccountInvoice);
            foreach (DataRow dr in dsAccount.Tables["Account"].Rows)
            {
                string jobID = GHelper.GetDBString(dr["JobID"]);
                DataRow[] drs = dsJob.Tables["Job"].Select("JobID='" + jobID + "'");
                if (drs.Length == 0)
                {
                    queryString = string.Format(" WHERE ({0}='{1}') AND {2}", "JobID", jobID,secuString);

                    DataSet jobcoaData = GetJobByCondition(queryString);
                    foreach (DataRow r in jobcoaData.Tables["Job"].Rows)
                        dsJob.Tables["Job"].ImportRow(r);
                }
            }


            //----------------------JobFile FileNo-------------------
            string whereFile = "WHERE FileNo" + relationalOperator;
            // Files are matched on FileNo alone here, with the same check-then-fetch merging.
            DataSet dsJobFile = new JobFile().GetJobFileByCondition(whereFile);
            foreach (DataRow dr in dsJobFile.Tables["JobFile"].Rows)
            {
                string jobID = GHelper.GetDBString(dr["JobID"]);
                DataRow[] drs = dsJob.Tables["Job"].Select("JobID='" + jobID + "'");
                if (drs.Length == 0)
                {
                    queryString = string.Format(" WHERE ({0}='{1}') AND {2}", "JobID", jobID,secuString);

                    DataSet jobcoaData = GetJobByCondition(queryString);
                    foreach (DataRow r in jobcoaData.Tables["Job"].Rows)
                        dsJob.Tables["Job"].ImportRow(r);
                }
            }
            //------------------end---------------------------------------

            dsJob.AcceptChanges();
            return dsJob;
        }

        /// <summary>
        /// Runs only the base LIKE filter plus secuString against the Job table, without the
        /// coagent, port, invoice or file widening.
        /// </summary>
        public DataSet QueryEmbodyJob(string queryFactor, string secuString)
        {
            string relationalOperator = " LIKE '%" + EscapeSqlValue(queryFactor) + "%'";
            string queryString = "ComDescribe" + relationalOperator;
            queryString = queryString + " OR ConsigneeInfo" + relationalOperator;
            queryString = queryString + " OR FinalDestination" + relationalOperator;
            queryString = queryString + " OR JobID" + relationalOperator;
            queryString = queryString + " OR MasterBLNo" + relationalOperator;
            queryString = queryString + " OR HouseBLNo" + relationalOperator;
            queryString = queryString + " OR Memo" + relationalOperator;
            queryString = queryString + " OR NotifyPartyInfo" + relationalOperator;
            queryString = queryString + " OR ShipperInfo" + relationalOperator;
            queryString = queryString + " OR ShippingLine" + relationalOperator;
            queryString = queryString + " OR ShippingMark" + relationalOperator;
            queryString = queryString + " OR SO" + relationalOperator;
            queryString = queryString + " OR VesselName" + relationalOperator;
            queryString = queryString + " OR ReferenceNo" + relationalOperator;
            queryString = queryString + " OR ContainerInfo" + relationalOperator;
            queryString = "WHERE (" + queryString + ")";
            if (secuString == null || secuString == "")
                secuString = "1=1";
            queryString = queryString + " AND " + secuString;


            //------------以业务资料为基础扩充查询范围------------------------
            DataSet dsJob = GetJobByCondition(queryString);
            if (dsJob == null)
                dsJob = new JobData();

            return dsJob;
        }


        /// <summary>
        /// Same base filter as QueryAgentJob, but routed through GetJobPart, so results are JobPart
        /// rows with port and customer names resolved and no widening steps.
        /// </summary>
        public DataSet QueryPartJob(string queryFactor, string secuString)
        {
            string relationalOperator = " LIKE '%" + EscapeSqlValue(queryFactor) + "%'";
            string queryString = "JobID" + relationalOperator;
            queryString = queryString + " OR ComDescribe" + relationalOperator;
            queryString = queryString + " OR ConsigneeInfo" + relationalOperator;
            queryString = queryString + " OR FinalDestination" + relationalOperator;
            queryString = queryString + " OR JobID" + relationalOperator;
            queryString = queryString + " OR MasterBLNo" + relationalOperator;
            queryString = queryString + " OR HouseBLNo" + relationalOperator;
            queryString = queryString + " OR Memo" + relationalOperator;
            queryString = queryString + " OR NotifyPartyInfo" + relationalOperator;
            queryString = queryString + " OR ShipperInfo" + relationalOperator;
            queryString = queryString + " OR ShippingLine" + relationalOperator;
            queryString = queryString + " OR ShippingMark" + relationalOperator;
            queryString = queryString + " OR SO" + relationalOperator;
            queryString = queryString + " OR VesselName" + relationalOperator;
            queryString = queryString + " OR ReferenceNo" + relationalOperator;
            queryString = queryString + " OR ContainerInfo" + relationalOperator;
            queryString = "WHERE (" + queryString + ")";
            if (secuString == null || secuString == "")
                secuString = "1=1";
            queryString = queryString + " AND " + secuString;


            //------------以业务资料为基础扩充查询范围------------------------
            DataSet dsJob = GetJobPart(queryString);
            if (dsJob == null)
                dsJob = new JobPartData();

            return dsJob;
        }

        /// <summary>
        /// Sums a job's balances after converting each amount with the rate
        /// GHelper.GetExchangeRateToRMB returns for its money type and the given date. Each line is
        /// rounded to 2 places before it is added (Income) or subtracted (Payout). For example,
        /// Income 100 at 6.8 adds 680.00, and Payout 50 at 7.12345 subtracts 356.17, giving 323.83.
        /// </summary>
        public decimal CalcJobGrossProfit(String jobID, DateTime dtSettleDate)
        {
            decimal retValue = 0;
            // The full exchange-rate table is loaded on every call, so GetVJobByCondition repeats
            // this load for each job row.
            DataSet dsExchangeRate = new ExchangeRate().GetExchangeRateByCondition("WHERE 1=1");
            DataSet dsJobBalance = new JobBalance().GetJobBalanceByCondition("WHERE JobID='" + EscapeSqlValue(jobID) + "'");
            foreach (DataRow dr in dsJobBalance.Tables["JobBalance"].Rows)
            {
                string direction = Convert.ToString(dr["BalanceDirectionID"]);
                // A null Amount counts as 0. Rows are not filtered by BalanceStatusID, and
                // directions other than Income or Payout change nothing.
                decimal amount = dr["Amount"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["Amount"]);
                string moneyType = Convert.ToString(dr["MoneyTypeID"]);
                decimal rate = GHelper.GetExchangeRateToRMB(dsExchangeRate.Tables["ExchangeRate"], moneyType, dtSettleDate);
                if (direction == "Income")
                    retValue += Math.Round((amount * rate), 2);
                if (direction == "Payout")
                    retValue -= Math.Round((amount * rate), 2);
            }
            return retValue;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil; a null input returns an empty string instead of throwing.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            if (value == null)
                return "";
            return value.Replace("'", "''");
        }
    }
}
