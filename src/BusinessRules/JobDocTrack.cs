/*
 * Business-rule wrapper for JobDocTrack rows: issues prefixed IDs from Seq, loads rows by ID or
 * SQL condition through JobDocTracks, and saves a dataset after giving new rows IDs. Loads never
 * return null.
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
	public class JobDocTrack
	{
		/// <summary>
		/// IDs carry a "DT" prefix before six padded digits: Seq value 88 gives "DT000088".
		/// </summary>
		public string NextJobDocTrackID()
		{
			Seq seq = new Seq();
			int noseq = seq.GetNextValue("JobDocTrackID");
			return "DT" + noseq.ToString("000000");
		}

		public JobDocTrackData GetJobDocTrackByJobDocTrackID(string id)
		{
			JobDocTrackData resultDS;

			try
			{
				using(JobDocTracks jobdoctracks = new JobDocTracks())
				{
					resultDS = jobdoctracks.LoadJobDocTrackByJobDocTrackID(id);
				}

				// An empty JobDocTrackData stands in for a null load so callers can read its
				// tables directly.
				if (resultDS == null)
					resultDS = new JobDocTrackData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return resultDS;
		}

		public JobDocTrackData GetJobDocTrackByCondition(string condition)
		{
			JobDocTrackData resultDS = null;

			try
			{
				using(JobDocTracks jobdoctracks = new JobDocTracks())
				{
					resultDS = jobdoctracks.LoadJobDocTrackByCondition(condition);
				}
				if (resultDS == null)
					resultDS = new JobDocTrackData();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return resultDS;
		}

        public JobDocTrackData QueryJobDocTrack(string queryFactor, string secuString)
		{
            // Matches rows whose JobDocTrackID or Memo contains the factor, with single quotes
            // doubled, plus an optional raw secuString ANDed after the parenthesised group.
            string likeStr = " LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
            string columnCondition = "JobDocTrackID" + likeStr;
            columnCondition = columnCondition + " OR Memo" + likeStr;
            string condition = "WHERE (" + columnCondition + ")";
            if (secuString != null && secuString != "")
                condition = condition + " AND " + secuString;
            JobDocTrack jobdoctrackAction = new JobDocTrack();
            JobDocTrackData resultDS = jobdoctrackAction.GetJobDocTrackByCondition(condition);
			return resultDS;
		}

		public bool Update(ref DataSet jobdoctrackData)
		{
			ApplicationAssert.CheckCondition(jobdoctrackData != null, "jobdoctrackData can't be null", ApplicationAssert.LineNumber);

			// Only rows in Added state receive new IDs, and each one consumes one Seq value.
			foreach(DataRow dr in jobdoctrackData.Tables["JobDocTrack"].Rows)
			{
				if(DataRowState.Added == dr.RowState)
					dr["JobDocTrackID"] = this.NextJobDocTrackID();
			}
			try
			{
				// The data-access object is disposed by using on both success and failure.
				using(JobDocTracks jobdoctracks = new JobDocTracks())
				{
					return jobdoctracks.UpdateJobDocTrack(jobdoctrackData);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

	}
}
