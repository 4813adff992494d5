/*
 * Business-rule wrapper for JobAgentAcctBalance rows: issues six-digit padded IDs from Seq, loads
 * rows by ID or by a SQL condition through the JobAgentAcctBalances data-access class, and saves a
 * dataset without a caller-supplied transaction. Loads return an empty JobAgentAcctBalanceData
 * when the data layer gives null.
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
	public class JobAgentAcctBalance
	{
		/// <summary>
		/// Used both by Update here and by JobAgentAcct.Update; 7 formats as "000007".
		/// </summary>
		public string NextJobAgentAcctBalanceID()
		{
			Seq seq = new Seq();
			int noseq = seq.GetNextValue("JobAgentAcctBalanceID");
			return noseq.ToString("000000");
		}

		public JobAgentAcctBalanceData GetJobAgentAcctBalanceByJobAgentAcctBalanceID(string id)
		{
			JobAgentAcctBalanceData resultDS;

			try
			{
				using(JobAgentAcctBalances jobagentacctbalances = new JobAgentAcctBalances())
				{
					resultDS = jobagentacctbalances.LoadJobAgentAcctBalanceByJobAgentAcctBalanceID(id);
				}

				if (resultDS == null)
					resultDS = new JobAgentAcctBalanceData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return resultDS;
		}

		public JobAgentAcctBalanceData GetJobAgentAcctBalanceByCondition(string condition)
		{
			JobAgentAcctBalanceData resultDS = null;

			try
			{
				using(JobAgentAcctBalances jobagentacctbalances = new JobAgentAcctBalances())
				{
					resultDS = jobagentacctbalances.LoadJobAgentAcctBalanceByCondition(condition);
				}
				if (resultDS == null)
					resultDS = new JobAgentAcctBalanceData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return resultDS;
		}

        public JobAgentAcctBalanceData QueryJobAgentAcctBalance(string queryFactor, string secuString)
		{
            // Matches the factor as a substring of JobAgentAcctBalanceID or Memo, with single
            // quotes doubled; secuString, if non-empty, is ANDed on unchanged.
            string likeStr = " LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
            string columnCondition = "JobAgentAcctBalanceID" + likeStr;
            columnCondition = columnCondition + " OR Memo" + likeStr;
            string condition = "WHERE (" + columnCondition + ")";
            if (secuString != null && secuString != "")
                condition = condition + " AND " + secuString;
            JobAgentAcctBalance jobagentacctbalanceAction = new JobAgentAcctBalance();
            JobAgentAcctBalanceData resultDS = jobagentacctbalanceAction.GetJobAgentAcctBalanceByCondition(condition);
			return resultDS;
		}

		public bool Update(DataSet jobagentacctbalanceData)
		{
			ApplicationAssert.CheckCondition(jobagentacctbalanceData != null, "jobagentacctbalanceData can't be null", ApplicationAssert.LineNumber);

			// Only Added rows get a new ID; modified and deleted rows keep theirs so the data
			// layer can target the existing records.
			foreach(DataRow dr in jobagentacctbalanceData.Tables["JobAgentAcctBalance"].Rows)
			{
				if(DataRowState.Added == dr.RowState)
					dr["JobAgentAcctBalanceID"] = this.NextJobAgentAcctBalanceID();
			}
			try
			{
				// The using block disposes the data-access object even when the update throws; the
				// exception is rethrown.
				using(JobAgentAcctBalances jobagentacctbalances = new JobAgentAcctBalances())
				{
					return jobagentacctbalances.UpdateJobAgentAcctBalance(jobagentacctbalanceData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

	}
}
