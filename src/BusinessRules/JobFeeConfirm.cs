/*
 * Business-rule wrapper for JobFeeConfirm rows: six-digit IDs from Seq, lookups by ID or condition
 * through JobFeeConfirms, and a save that assigns IDs to new rows before writing. Null loads are
 * replaced by an empty JobFeeConfirmData.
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
	public class JobFeeConfirm
	{
		/// <summary>
		/// Seq value 1 gives "000001"; values past six digits print in full.
		/// </summary>
		public string NextJobFeeConfirmID()
		{
			Seq seq = new Seq();
			int noseq = seq.GetNextValue("JobFeeConfirmID");
			return noseq.ToString("000000");
		}

		public JobFeeConfirmData GetJobFeeConfirmByJobFeeConfirmID(string id)
		{
			JobFeeConfirmData resultDS;

			try
			{
				using(JobFeeConfirms jobfeeconfirms = new JobFeeConfirms())
				{
					resultDS = jobfeeconfirms.LoadJobFeeConfirmByJobFeeConfirmID(id);
				}

				if (resultDS == null)
					resultDS = new JobFeeConfirmData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return resultDS;
		}

		public JobFeeConfirmData GetJobFeeConfirmByCondition(string condition)
		{
			JobFeeConfirmData resultDS = null;

			try
			{
				using(JobFeeConfirms jobfeeconfirms = new JobFeeConfirms())
				{
					resultDS = jobfeeconfirms.LoadJobFeeConfirmByCondition(condition);
				}
				// Callers get an empty dataset instead of null when nothing is loaded.
				if (resultDS == null)
					resultDS = new JobFeeConfirmData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return resultDS;
		}

        public JobFeeConfirmData QueryJobFeeConfirm(string queryFactor, string secuString)
		{
            // Builds WHERE (JobFeeConfirmID LIKE '%x%' OR Memo LIKE '%x%') with quotes in x
            // doubled; secuString is ANDed on when non-empty.
            string likeStr = " LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
            string columnCondition = "JobFeeConfirmID" + likeStr;
            columnCondition = columnCondition + " OR Memo" + likeStr;
            string condition = "WHERE (" + columnCondition + ")";
            if (secuString != null && secuString != "")
                condition = condition + " AND " + secuString;
            JobFeeConfirm jobfeeconfirmAction = new JobFeeConfirm();
            JobFeeConfirmData resultDS = jobfeeconfirmAction.GetJobFeeConfirmByCondition(condition);
			return resultDS;
		}

		public bool Update(DataSet jobfeeconfirmData)
		{
			ApplicationAssert.CheckCondition(jobfeeconfirmData != null, "jobfeeconfirmData can't be null", ApplicationAssert.LineNumber);

			// Added rows get IDs first so the insert carries the key; modified and deleted rows
			// are passed through unchanged.
			foreach(DataRow dr in jobfeeconfirmData.Tables["JobFeeConfirm"].Rows)
			{
				if(DataRowState.Added == dr.RowState)
					dr["JobFeeConfirmID"] = this.NextJobFeeConfirmID();
			}
			try
			{
				// The data-access object is disposed by using, and any exception propagates to the
				// caller.
				using(JobFeeConfirms jobfeeconfirms = new JobFeeConfirms())
				{
					return jobfeeconfirms.UpdateJobFeeConfirm(jobfeeconfirmData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

	}
}
