/*
 * Business-rule wrapper for JobCoPrincipal rows: issues six-digit IDs from Seq, loads rows by ID
 * or condition through JobCoPrincipals, and saves a dataset after stamping IDs on new rows. Loads
 * return an empty JobCoPrincipalData instead of null.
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
	public class JobCoPrincipal
	{
		/// <summary>
		/// Seq value 15 becomes "000015"; wider values are not truncated.
		/// </summary>
		public string NextJobCoPrincipalID()
		{
			Seq seq = new Seq();
			int noseq = seq.GetNextValue("JobCoPrincipalID");
			return noseq.ToString("000000");
		}

		public JobCoPrincipalData GetJobCoPrincipalByJobCoPrincipalID(string id)
		{
			JobCoPrincipalData resultDS;

			try
			{
				using(JobCoPrincipals jobcoprincipals = new JobCoPrincipals())
				{
					resultDS = jobcoprincipals.LoadJobCoPrincipalByJobCoPrincipalID(id);
				}

				if (resultDS == null)
					resultDS = new JobCoPrincipalData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return resultDS;
		}

		public JobCoPrincipalData GetJobCoPrincipalByCondition(string condition)
		{
			JobCoPrincipalData resultDS = null;

			try
			{
				using(JobCoPrincipals jobcoprincipals = new JobCoPrincipals())
				{
					resultDS = jobcoprincipals.LoadJobCoPrincipalByCondition(condition);
				}
				if (resultDS == null)
					resultDS = new JobCoPrincipalData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return resultDS;
		}

        public JobCoPrincipalData QueryJobCoPrincipal(string queryFactor, string secuString)
		{
            // The search term is matched as a substring of JobCoPrincipalID or Memo with quotes
            // doubled; a null term gives LIKE '%%'.
            string likeStr = " LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
            string columnCondition = "JobCoPrincipalID" + likeStr;
            columnCondition = columnCondition + " OR Memo" + likeStr;
            string condition = "WHERE (" + columnCondition + ")";
            // The security filter is appended as raw SQL only when it is non-empty.
            if (secuString != null && secuString != "")
                condition = condition + " AND " + secuString;
            JobCoPrincipal jobcoprincipalAction = new JobCoPrincipal();
            JobCoPrincipalData resultDS = jobcoprincipalAction.GetJobCoPrincipalByCondition(condition);
			return resultDS;
		}

		public bool Update(DataSet jobcoprincipalData)
		{
			ApplicationAssert.CheckCondition(jobcoprincipalData != null, "jobcoprincipalData can't be null", ApplicationAssert.LineNumber);

			// IDs are assigned before the save so inserted rows reach the data layer with their
			// key; rows in other states are left alone.
			foreach(DataRow dr in jobcoprincipalData.Tables["JobCoPrincipal"].Rows)
			{
				if(DataRowState.Added == dr.RowState)
					dr["JobCoPrincipalID"] = this.NextJobCoPrincipalID();
			}
			try
			{
				// Disposal is handled by using, and failures are rethrown to the caller.
				using(JobCoPrincipals jobcoprincipals = new JobCoPrincipals())
				{
					return jobcoprincipals.UpdateJobCoPrincipal(jobcoprincipalData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

	}
}
