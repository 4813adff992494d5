/*
 * Business rules for JobBalance rows: ID issuing, lookups and saves through the JobBalances
 * data-access class, plus report-style datasets that join each balance row with data from other
 * entities. GetJobBalanceInfo2ByCondition enriches each row with shipment details from Job,
 * JobFile, JobGoods and Port lookups, issuing several queries per balance row.
 * GetJobBalanceInfoByCondition and GetJobBalanceInfoByJobID copy balance columns and add
 * settlement, invoice and fund data from the VAccount record of the linked account. The two
 * private helpers supply the bill-of-lading number and port names for the Info2 rows.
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
	public class JobBalance
	{
        #region Update Service

        /// <summary>
        /// Unlike the sibling classes, no padding is applied: 42 becomes "42".
        /// </summary>
        public string NextJobBalanceID()
        {
            Seq seq = new Seq();
            int noseq = seq.GetNextValue("JobBalanceID");
            return noseq.ToString();
        }

        public JobBalanceData GetJobBalanceByJobBalanceID(string id)
        {
            JobBalanceData resultDS;

            try
            {
                using (JobBalances jobbalances = new JobBalances())
                {
                    resultDS = jobbalances.LoadJobBalanceByJobBalanceID(id);
                }

                if (resultDS == null)
                    resultDS = new JobBalanceData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resultDS;
        }

        /// <summary>
        /// Returns an empty JobBalanceData rather than null, which GetJobBalanceInfo2ByCondition
        /// relies on when it indexes the JobBalance table.
        /// </summary>
        public JobBalanceData GetJobBalanceByCondition(string condition)
        {
            JobBalanceData resultDS = null;

            try
            {
                using (JobBalances jobbalances = new JobBalances())
                {
                    resultDS = jobbalances.LoadJobBalanceByCondition(condition);
                }
                if (resultDS == null)
                    resultDS = new JobBalanceData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return resultDS;
        }

        public JobBalanceData QueryJobBalance(string queryFactor, string secuString)
        {
            // Same search shape as the other Query methods: JobBalanceID and Memo are both matched
            // with LIKE '%factor%', with quotes doubled.
            string likeStr = " LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
            string columnCondition = "JobBalanceID" + likeStr;
            columnCondition = columnCondition + " OR Memo" + likeStr;
            string condition = "WHERE (" + columnCondition + ")";
            if (secuString != null && secuString != "")
                condition = condition + " AND " + secuString;
            JobBalance jobbalanceAction = new JobBalance();
            JobBalanceData resultDS = jobbalanceAction.GetJobBalanceByCondition(condition);
            return resultDS;
        }

        public bool Update(DataSet jobbalanceData)
        {
            ApplicationAssert.CheckCondition(jobbalanceData != null, "jobbalanceData can't be null", ApplicationAssert.LineNumber);

            // New IDs are stamped before the data-access call so inserted rows carry their key
            // when written.
            foreach (DataRow dr in jobbalanceData.Tables["JobBalance"].Rows)
            {
                if (DataRowState.Added == dr.RowState)
                    dr["JobBalanceID"] = this.NextJobBalanceID();
            }
            try
            {
                using (JobBalances jobbalances = new JobBalances())
                {
                    return jobbalances.UpdateJobBalance(jobbalanceData);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Goes through GetJobBalanceByCondition, so a null load becomes an empty dataset and the
        /// loop simply adds no rows.
        /// </summary>
        public DataSet GetJobBalanceInfo2ByCondition(string condition)
        {
            DataSet retDS = new JobBalanceInfo2Data();
            DataSet ds = GetJobBalanceByCondition(condition);

            foreach (DataRow dr in ds.Tables["JobBalance"].Rows)
            {
                DataRow newDr = retDS.Tables["JobBalanceInfo2"].NewRow();
                newDr["JobBalanceID"] = dr["JobBalanceID"];
                newDr["JobID"] = dr["JobID"];
                newDr["BalanceDirectionID"] = dr["BalanceDirectionID"];
                newDr["CoagentID"] = dr["CoagentID"];
                newDr["FeeTypeID"] = dr["FeeTypeID"];
                newDr["MoneyTypeID"] = dr["MoneyTypeID"];
                newDr["Amount"] = dr["Amount"];
                // Each balance row triggers its own Job lookup, with the JobID column read as text
                // for that call.
                String jobID = Convert.ToString(dr["JobID"]);
                DataSet jobDs = new Job().GetJobByJobID(jobID);
                // Shipment fields are filled only when exactly one Job row matches; with zero or
                // several, SO, BOLNo, Volume, ContainerInfo, ETD, Vessel, POL, POD and Destination
                // keep the new row's defaults.
                if (jobDs.Tables["Job"].Rows.Count == 1)
                {
                    DataRow jobDr = jobDs.Tables["Job"].Rows[0];
                    newDr["SO"] = jobDr["SO"];
                    newDr["BOLNo"] = GetBLNo(jobID);
                    // The same goods dataset feeds both the volume and container summaries, so
                    // goods are queried once per balance row.
                    DataSet goodsDs = new JobGoods().GetJobGoodsByCondition("WHERE JobID='" + jobID + "'");
                    newDr["Volume"] = new JobGoods().JobGoodsToVolume(goodsDs);

                    string ContainerInfo = new JobGoods().JobGoodsToContainerInfo(goodsDs);
                    newDr["ContainerInfo"] = ContainerInfo;
                    // A null ETD becomes an empty string rather than DBNull, so the column holds
                    // text whenever a job is found.
                    newDr["ETD"] = jobDr["ETD"] == DBNull.Value ? string.Empty : Convert.ToString(jobDr["ETD"]);
                    string vesselName = Convert.ToString(jobDr["VesselName"]);
                    string shippingLine = Convert.ToString(jobDr["ShippingLine"]);

                    // Joins vessel and shipping line with a slash, e.g. V1 and L1 give "V1/L1";
                    // Convert.ToString turns DBNull into an empty string, so two nulls give "/".
                    newDr["Vessel"] = vesselName + "/" + shippingLine;
                    string POL = Convert.ToString(jobDr["POL"]);
                    string POD = Convert.ToString(jobDr["POD"]);
                    // POL and POD hold port IDs on the Job row; each is replaced by its PortName,
                    // or by an empty string when the lookup does not find exactly one port.
                    newDr["POL"] = GetPortName(POL);
                    newDr["POD"] = GetPortName(POD);
                    newDr["Destination"] = jobDr["FinalDestination"];
                }
                // Audit, status and memo columns are copied for every balance row whether or not a
                // job was found.
                newDr["AccountID"] = dr["AccountID"];
                newDr["BranchID"] = dr["BranchID"];
                newDr["CreateID"] = dr["CreateID"];
                newDr["CreateTime"] = dr["CreateTime"];
                newDr["UpdateID"] = dr["UpdateID"];
                newDr["UpdateTime"] = dr["UpdateTime"];
                newDr["TimeStamp"] = dr["TimeStamp"];
                newDr["BalanceStatusID"] = dr["BalanceStatusID"];
                newDr["Memo"] = dr["Memo"];
                retDS.Tables["JobBalanceInfo2"].Rows.Add(newDr);
            }
            return retDS;
        }

        /// <summary>
        /// Loads straight from JobBalances and, for each row, looks up the linked VAccount record
        /// to add IsSettled, InvoiceNum and FundID.
        /// </summary>
        public DataSet GetJobBalanceInfoByCondition(string condition)
        {
            JobBalanceData ds;
            using (JobBalances jobbalances = new JobBalances())
            {
                ds = jobbalances.LoadJobBalanceByCondition(condition);
            }
            JobBalanceInfoData retDS = new JobBalanceInfoData();
            foreach (DataRow dr in ds.Tables["JobBalance"].Rows)
            {
                bool isSettled = false;
                object invoiceNum = DBNull.Value;
                object fundID = DBNull.Value;
                object accountid = dr["AccountID"];
                // Rows without an AccountID skip the lookup and end with IsSettled false and
                // DBNull InvoiceNum and FundID.
                if (accountid != DBNull.Value)
                {
                    DataSet vds = new VAccount().GetVAccountByCondition(string.Format(" WHERE AccountID='{0}'", accountid));
                    // Only the first matching VAccount row is used; a found account with a null
                    // InvoiceNo yields an empty string, not DBNull, so the two cases stay
                    // distinguishable.
                    if (vds.Tables["VAccount"].Rows.Count > 0)
                    {
                        DataRow vdr = vds.Tables["VAccount"].Rows[0];
                        invoiceNum = vdr["InvoiceNo"] == DBNull.Value ? "" : Convert.ToString(vdr["InvoiceNo"]);
                        object statusTmp = vdr["AccountStatusID"];
                        // Settlement is an exact, case-sensitive match on the status text
                        // "Settle"; any other status, or null, leaves isSettled false.
                        if (statusTmp != DBNull.Value && statusTmp.ToString() == "Settle")
                            isSettled = true;
                        fundID = vdr["FundID"];
                    }
                }

                DataRow newdr = retDS.Tables["JobBalanceInfo"].NewRow();
                newdr["AccountID"] = dr["AccountID"];
                newdr["Amount"] = dr["Amount"];
                newdr["BalanceDirectionID"] = dr["BalanceDirectionID"];
                newdr["JobBalanceID"] = dr["JobBalanceID"];
                newdr["BalanceStatusID"] = dr["BalanceStatusID"];
                newdr["CoagentID"] = dr["CoagentID"];
                newdr["CreateID"] = dr["CreateID"];
                newdr["CreateTime"] = dr["CreateTime"];
                newdr["FeeTypeID"] = dr["FeeTypeID"];
                newdr["JobID"] = dr["JobID"];
                newdr["Memo"] = dr["Memo"];
                newdr["MoneyTypeID"] = dr["MoneyTypeID"];
                newdr["BranchID"] = dr["BranchID"];
                newdr["UpdateID"] = dr["UpdateID"];
                newdr["UpdateTime"] = dr["UpdateTime"];
                newdr["TimeStamp"] = dr["TimeStamp"];
                newdr["UnitNumber"] = dr["UnitNumber"];
                newdr["UnitPrice"] = dr["UnitPrice"];
                // ConsolBalanceID is copied here but not in GetJobBalanceInfoByJobID, where the
                // column stays at its default.
                newdr["ConsolBalanceID"] = dr["ConsolBalanceID"];
                newdr["IsSettled"] = isSettled;
                newdr["InvoiceNum"] = invoiceNum;
                newdr["FundID"] = fundID;
                retDS.Tables["JobBalanceInfo"].Rows.Add(newdr);
            }
            // Marks the built rows Unchanged so the result carries no pending inserts if it is
            // later handed to an update routine.
            retDS.AcceptChanges();
            if (retDS == null) retDS = new JobBalanceInfoData();
            return retDS;
        }

        /// <summary>
        /// Same enrichment as GetJobBalanceInfoByCondition, restricted to one job; quotes in jobID
        /// are doubled before it goes into the WHERE clause.
        /// </summary>
        public DataSet GetJobBalanceInfoByJobID(string jobID)
        {
            JobBalanceData ds;
            using (JobBalances jobbalances = new JobBalances())
            {
                ds = jobbalances.LoadJobBalanceByCondition("WHERE JobID='" + (jobID == null ? null : jobID.Replace("'", "''")) + "'");
            }
            JobBalanceInfoData retDS = new JobBalanceInfoData();
            foreach (DataRow dr in ds.Tables["JobBalance"].Rows)
            {
                bool isSettled = false;
                object invoiceNum = DBNull.Value;
                object fundID = DBNull.Value;
                object accountid = dr["AccountID"];
                if (accountid != DBNull.Value)
                {
                    // Same account lookup as above, keyed by the row's AccountID value formatted
                    // into the condition.
                    DataSet vds = new VAccount().GetVAccountByCondition(string.Format(" WHERE AccountID='{0}'", accountid));
                    if (vds.Tables["VAccount"].Rows.Count > 0)
                    {
                        DataRow vdr = vds.Tables["VAccount"].Rows[0];
                        invoiceNum = vdr["InvoiceNo"] == DBNull.Value ? "" : Convert.ToString(vdr["InvoiceNo"]);
                        object statusTmp = vdr["AccountStatusID"];
                        if (statusTmp != DBNull.Value && statusTmp.ToString() == "Settle")
                            isSettled = true;
                        fundID = vdr["FundID"];
                    }
                }

                DataRow newdr = retDS.Tables["JobBalanceInfo"].NewRow();
                newdr["AccountID"] = dr["AccountID"];
                newdr["Amount"] = dr["Amount"];
                newdr["BalanceDirectionID"] = dr["BalanceDirectionID"];
                newdr["JobBalanceID"] = dr["JobBalanceID"];
                newdr["BalanceStatusID"] = dr["BalanceStatusID"];
                newdr["CoagentID"] = dr["CoagentID"];
                newdr["CreateID"] = dr["CreateID"];
                newdr["CreateTime"] = dr["CreateTime"];
                newdr["FeeTypeID"] = dr["FeeTypeID"];
                newdr["JobID"] = dr["JobID"];
                newdr["Memo"] = dr["Memo"];
                newdr["MoneyTypeID"] = dr["MoneyTypeID"];
                newdr["BranchID"] = dr["BranchID"];
                newdr["UpdateID"] = dr["UpdateID"];
                newdr["UpdateTime"] = dr["UpdateTime"];
                newdr["TimeStamp"] = dr["TimeStamp"];
                newdr["UnitNumber"] = dr["UnitNumber"];
                newdr["UnitPrice"] = dr["UnitPrice"];
                newdr["IsSettled"] = isSettled;
                newdr["InvoiceNum"] = invoiceNum;
                newdr["FundID"] = fundID;
                retDS.Tables["JobBalanceInfo"].Rows.Add(newdr);
            }
            retDS.AcceptChanges();
            if (retDS == null) retDS = new JobBalanceInfoData();
            return retDS;
        }

        #region Private Method

        /// <summary>
        /// Concatenates FileNo of every HouseBL JobFile row for the job with no separator: files A1
        /// and B2 give "A1B2", and none gives an empty string.
        /// </summary>
        private string GetBLNo(string jobID)
        {
            string jobFileTypeID = "HouseBL";
            string condition = "WHERE JobID='" + jobID + "' AND JobFileTypeID='" + jobFileTypeID + "'";
            DataSet jobFileDs = new JobFile().GetJobFileByCondition(condition);
            string fileNo = string.Empty;
            foreach (DataRow dr in jobFileDs.Tables["JobFile"].Rows)
            {
                fileNo += Convert.ToString(dr["FileNo"]);
            }
            return fileNo;
        }

        /// <summary>
        /// Returns PortName only for exactly one match; zero or duplicate rows both give an empty
        /// string.
        /// </summary>
        private string GetPortName(string portID)
        {
            DataSet ds = new Port().GetPortByPortID(portID);
            if (ds.Tables["Port"].Rows.Count == 1)
                return Convert.ToString(ds.Tables["Port"].Rows[0]["PortName"]);
            else
                return string.Empty;
        }
        #endregion
	}
}
