/*
 * Business rules for JobCustoms rows: ID issuing, lookups through JobCustomss, and two save paths.
 * The single-dataset Update writes customs rows alone through the data layer's own connection
 * handling. The two-dataset Update saves customs rows and JobLog rows in one SQL transaction,
 * linking new log rows to the customs job, and reports any failure as false instead of rethrowing.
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
	public class JobCustoms
	{
		/// <summary>
		/// Six-digit padding: 305 becomes "000305".
		/// </summary>
		public string NextJobCustomsID()
		{
			Seq seq = new Seq();
			int noseq = seq.GetNextValue("JobCustomsID");
			return noseq.ToString("000000");
		}

		public JobCustomsData GetJobCustomsByJobCustomsID(string id)
		{
			JobCustomsData resultDS;

			try
			{
				using(JobCustomss jobcustomss = new JobCustomss())
				{
					resultDS = jobcustomss.LoadJobCustomsByJobCustomsID(id);
				}

				if (resultDS == null)
					resultDS = new JobCustomsData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return resultDS;
		}

		public JobCustomsData GetJobCustomsByCondition(string condition)
		{
			JobCustomsData resultDS = null;

			try
			{
				using(JobCustomss jobcustomss = new JobCustomss())
				{
					resultDS = jobcustomss.LoadJobCustomsByCondition(condition);
				}
				if (resultDS == null)
					resultDS = new JobCustomsData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return resultDS;
		}

        public JobCustomsData QueryJobCustoms(string queryFactor, string secuString)
		{
            // Substring search on JobCustomsID and Memo with quotes doubled; a non-empty
            // secuString is ANDed on unchanged.
            string likeStr = " LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
            string columnCondition = "JobCustomsID" + likeStr;
            columnCondition = columnCondition + " OR Memo" + likeStr;
            string condition = "WHERE (" + columnCondition + ")";
            if (secuString != null && secuString != "")
                condition = condition + " AND " + secuString;
            JobCustoms jobcustomsAction = new JobCustoms();
            JobCustomsData resultDS = jobcustomsAction.GetJobCustomsByCondition(condition);
			return resultDS;
		}

		/// <summary>
		/// The dataset is not reassigned; new rows get IDs in place before the data-access update.
		/// </summary>
		public bool Update(ref DataSet jobcustomsData)
		{
			ApplicationAssert.CheckCondition(jobcustomsData != null, "jobcustomsData can't be null", ApplicationAssert.LineNumber);

			foreach(DataRow dr in jobcustomsData.Tables["JobCustoms"].Rows)
			{
				if(DataRowState.Added == dr.RowState)
					dr["JobCustomsID"] = this.NextJobCustomsID();
			}
			try
			{
				using(JobCustomss jobcustomss = new JobCustomss())
				{
					return jobcustomss.UpdateJobCustoms(jobcustomsData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public bool Update(ref DataSet jobCustomsData, ref DataSet jobLogData)
		{
			ApplicationAssert.CheckCondition(jobCustomsData != null, "jobCustomsData can't be null", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(jobLogData != null, "jobLogData can't be null", ApplicationAssert.LineNumber);
			SqlConnection sqlConn = new SqlConnection(DormeVanConfiguration.ConnectionString);
			SqlTransaction sqlTran = null;

			// JobID comes from the first JobCustoms row, so the customs table needs at least one
			// row even when only log rows changed.
			string jobID = GHelper.GetDBString(jobCustomsData.Tables["JobCustoms"].Rows[0]["JobID"]);

            // Each new log row gets its own JobLog ID and is tied to that job, while existing log
            // rows keep their JobID.
            foreach (DataRow dr in jobLogData.Tables["JobLog"].Rows)
            {
                if (dr.RowState == DataRowState.Added)
                {
                    dr["JobLogID"] = new JobLog().NextJobLogID();
                    dr["JobID"] = jobID;
                }
            }

            foreach (DataRow dr in jobCustomsData.Tables["JobCustoms"].Rows)
            {
                if (dr.RowState == DataRowState.Added)
                    dr["JobCustomsID"] = this.NextJobCustomsID();
            }

			JobCustomss jobCustomsBr = new JobCustomss();
			JobLogs jobLogBr = new JobLogs();
			try
			{
				bool reJobCustoms = false;
				bool reJobLog = false;

				sqlConn.Open();
				sqlTran = sqlConn.BeginTransaction();
				reJobCustoms = jobCustomsBr.UpdateJobCustoms(jobCustomsData, sqlTran, sqlConn);
				reJobLog = jobLogBr.UpdateJobLog(jobLogData, sqlTran, sqlConn);

				// Commit happens only if both writes report success; otherwise everything written
				// in the transaction is rolled back.
				if (reJobCustoms && reJobLog)
				{
					sqlTran.Commit();
					// AcceptChanges follows the commit, so row states are reset only after the
					// database has taken the changes.
					jobCustomsData.AcceptChanges();
                    jobLogData.AcceptChanges();

					return true;
				}
				else
				{
					sqlTran.Rollback();
					return false;
				}
			}
			catch
			{
				if (sqlTran != null)
					sqlTran.Rollback();
				return false;
			}
			finally
			{
				// Cleanup runs on every path: the transaction, the connection and both data-access
				// objects are disposed.
				if (sqlTran != null)
					sqlTran.Dispose();
				sqlConn.Close();
				sqlConn.Dispose();
				jobLogBr.Dispose();
				jobCustomsBr.Dispose();
			}
		}

	}
}
