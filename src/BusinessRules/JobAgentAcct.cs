/*
 * Business rules for JobAgentAcct records: draws padded IDs from Seq, wraps JobAgentAccts for
 * lookups, and saves an account together with its JobAgentAcctBalance rows. Lookups open and
 * dispose a data-access object per call and return an empty JobAgentAcctData instead of null.
 * Update first stamps IDs on new rows and links balance rows to the account ID, then writes both
 * tables inside one SQL transaction.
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
	public class JobAgentAcct
	{
		/// <summary>
		/// Pads the Seq value to six digits: 42 becomes "000042", while 1234567 prints in full.
		/// </summary>
		public string NextJobAgentAcctID()
		{
			Seq seq = new Seq();
			int noseq = seq.GetNextValue("JobAgentAcctID");
			return noseq.ToString("000000");
		}

		public JobAgentAcctData GetJobAgentAcctByJobAgentAcctID(string id)
		{
			JobAgentAcctData resultDS;

			try
			{
				using(JobAgentAccts jobagentaccts = new JobAgentAccts())
				{
					resultDS = jobagentaccts.LoadJobAgentAcctByJobAgentAcctID(id);
				}

				if (resultDS == null)
					resultDS = new JobAgentAcctData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return resultDS;
		}

		public JobAgentAcctData GetJobAgentAcctByCondition(string condition)
		{
			JobAgentAcctData resultDS = null;

			try
			{
				using(JobAgentAccts jobagentaccts = new JobAgentAccts())
				{
					resultDS = jobagentaccts.LoadJobAgentAcctByCondition(condition);
				}
				if (resultDS == null)
					resultDS = new JobAgentAcctData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return resultDS;
		}

        public JobAgentAcctData QueryJobAgentAcct(string queryFactor, string secuString)
		{
            // Single quotes are doubled so the factor stays inside the literal: O'Neil gives LIKE
            // '%O''Neil%'. A null factor gives LIKE '%%', which matches any non-null value.
            string likeStr = " LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
            string columnCondition = "JobAgentAcctID" + likeStr;
            columnCondition = columnCondition + " OR Memo" + likeStr;
            string condition = "WHERE (" + columnCondition + ")";
            // secuString is ANDed on unchanged, so it must already be valid SQL.
            if (secuString != null && secuString != "")
                condition = condition + " AND " + secuString;
            JobAgentAcct jobagentacctAction = new JobAgentAcct();
            JobAgentAcctData resultDS = jobagentacctAction.GetJobAgentAcctByCondition(condition);
			return resultDS;
		}

		public bool Update(ref DataSet jobagentacctData, ref DataSet jobagentacctbalanceData)
		{
			ApplicationAssert.CheckCondition(jobagentacctData != null, "jobagentacctData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(jobagentacctbalanceData != null, "jobagentacctbalanceData can't be null", ApplicationAssert.LineNumber);

			JobAgentAcctBalance jobagentacctbalanceAction = new JobAgentAcctBalance();
			// Reads row 0 of the first table, so at least one account row is required; this ID is
			// kept when no row is new.
			string jobagentacctid = GHelper.GetDBString(jobagentacctData.Tables[0].Rows[0]["JobAgentAcctID"]);
            foreach (DataRow dr in jobagentacctData.Tables["JobAgentAcct"].Rows)
            {
                // Each added account row gets a fresh ID; with several added rows, balance rows
                // link to the last one.
                if (DataRowState.Added == dr.RowState)
                {
                    jobagentacctid = this.NextJobAgentAcctID();
                    dr["JobAgentAcctID"] = jobagentacctid;
                }
            }
            foreach (DataRow dr in jobagentacctbalanceData.Tables["JobAgentAcctBalance"].Rows)
            {
                if(DataRowState.Added == dr.RowState)
                    dr["JobAgentAcctBalanceID"] = jobagentacctbalanceAction.NextJobAgentAcctBalanceID();
				// Deleted rows are skipped because writing a column of a deleted DataRow throws.
				if(DataRowState.Deleted != dr.RowState)
                    dr["JobAgentAcctID"] = jobagentacctid;
            }
			SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction sqlTran = null;
			bool re = false;
			JobAgentAccts jobagentacctBR;
			JobAgentAcctBalances jobagentacctbalanceBR;

			try
			{
				jobagentacctBR = new JobAgentAccts();
				try
				{
					jobagentacctbalanceBR = new JobAgentAcctBalances();
					try
					{
						conn.Open();
						sqlTran = conn.BeginTransaction();
						re = jobagentacctBR.UpdateJobAgentAcct(jobagentacctData, sqlTran, conn);
						// Non-short-circuit & still runs the balance update when the account
						// update returned false; the transaction is then rolled back.
						re = re & jobagentacctbalanceBR.UpdateJobAgentAcctBalance(jobagentacctbalanceData, sqlTran, conn);
						// Rows are marked Unchanged only when both writes succeed; after a
						// rollback they stay Added, so a retry draws new IDs.
						if(re)
						{
							jobagentacctData.AcceptChanges();
							jobagentacctbalanceData.AcceptChanges();
							sqlTran.Commit();
						}
						else
							sqlTran.Rollback();
					}
					finally { if (jobagentacctbalanceBR != null) jobagentacctbalanceBR.Dispose(); }
				}
				finally { if(jobagentacctBR != null) jobagentacctBR.Dispose(); }
			}
			catch (Exception ex)
			{
				// Rolls back and rethrows, so failures reach the caller as exceptions rather than
				// as false.
				if (sqlTran != null)
					sqlTran.Rollback();
				re = false;
				throw ex;
			}
			finally
			{
				if (sqlTran != null)
					sqlTran.Dispose();
				conn.Close();
				conn.Dispose();
			}
			return re;
		}

	}
}
