/*
 * Reads and saves truck source bookings. The plain reads return TTruckSourceData. The view read
 * copies each booking into a VTTruckSourceData row and adds container progress worked out from
 * that booking's jobs: it loads the TJob rows that are not Disabled, counts them by transit type,
 * and computes completed and remaining counts for the 20 and 40 columns. QueryTTruckSource sends
 * its LIKE search through this view read, so search results carry the computed counts. IDs come
 * from IDConfig with a branch argument, and Update takes the branch from each new row's BranchID
 * column.
 */
namespace DormeVan.BusinessRules
{
    using DormeVan.Common;
    using DormeVan.Common.Data;
    using DormeVan.DataAccess;
    using DormeVan.SystemFrameworks;
    using System;
    using System.Data;

    public class TTruckSource
    {
        public TTruckSourceData GetTTruckSourceByTTruckSourceID(string id)
        {
            TTruckSourceData data;
            try
            {
                using (TTruckSources sources = new TTruckSources())
                {
                    data = sources.LoadTTruckSourceByTTruckSourceID(id);
                }
                if (data == null)
                {
                    data = new TTruckSourceData();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return data;
        }

        public TTruckSourceData GetTTruckSourceByCondition(string condition)
        {
            TTruckSourceData data;
            try
            {
                using (TTruckSources sources = new TTruckSources())
                {
                    data = sources.LoadTTruckSourceByCondition(condition);
                }
                if (data == null)
                {
                    data = new TTruckSourceData();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return data;
        }

        /// <summary>
        /// Returns a view dataset instead of TTruckSourceData. The loaded bookings are only read,
        /// never changed.
        /// </summary>
        public DataSet GetVTTruckSourceByCondition(string condition)
        {
            try
            {
                TTruckSourceData data;
                using (TTruckSources sources = new TTruckSources())
                {
                    data = sources.LoadTTruckSourceByCondition(condition);
                }
                if (data == null)
                {
                    data = new TTruckSourceData();
                }
                VTTruckSourceData viewData = new VTTruckSourceData();
                foreach (DataRow row in data.Tables["TTruckSource"].Rows)
                {
                    // The new row is added to the view table first, and then each column is copied
                    // by name. A column name missing from either schema throws when the indexer is
                    // used.
                    DataRow viewRow = viewData.Tables["VTTruckSource"].NewRow();
                    viewData.Tables["VTTruckSource"].Rows.Add(viewRow);
                    viewRow["TTruckSourceID"] = row["TTruckSourceID"];
                    viewRow["TJobModeID"] = row["TJobModeID"];
                    viewRow["TJobTypeID"] = row["TJobTypeID"];
                    viewRow["BookingTime"] = row["BookingTime"];
                    viewRow["CustomerID"] = row["CustomerID"];
                    viewRow["CustomerPIC"] = row["CustomerPIC"];
                    viewRow["CustomerTEL"] = row["CustomerTEL"];
                    viewRow["CustomerFAX"] = row["CustomerFAX"];
                    viewRow["CustomerMobile"] = row["CustomerMobile"];
                    viewRow["BLNo"] = row["BLNo"];
                    viewRow["GoodsName"] = row["GoodsName"];
                    viewRow["Container20Number"] = row["Container20Number"];
                    viewRow["Container40Number"] = row["Container40Number"];
                    viewRow["PickupStackID"] = row["PickupStackID"];
                    viewRow["DeliveryStackID"] = row["DeliveryStackID"];
                    viewRow["TRegionID"] = row["TRegionID"];
                    viewRow["Address"] = row["Address"];
                    viewRow["TTruckSourceStatusID"] = row["TTruckSourceStatusID"];
                    viewRow["CreateTime"] = row["CreateTime"];
                    viewRow["Creator"] = row["Creator"];
                    viewRow["Memo"] = row["Memo"];
                    string ttruckSourceID = GHelper.GetDBString(row["TTruckSourceID"]);
                    // Jobs whose status is Disabled are left out, so they count neither as
                    // completed nor against the remaining amount.
                    string jobCondition = "WHERE TTruckSourceID='" + ttruckSourceID + "'AND TJobStatusID<>'Disabled'";
                    // Each booking row runs one more job query, so N bookings lead to N job loads.
                    TJobs jobs = new TJobs();
                    DataSet jobData = jobs.LoadTJobByCondition(jobCondition);
                    int container20Number = GHelper.GetDBInt(row["Container20Number"]);
                    int container40Number = GHelper.GetDBInt(row["Container40Number"]);
                    // These Select filters run in memory over the jobs already loaded, one filter
                    // for each transit type code.
                    DataRow[] rows20 = jobData.Tables["TJob"].Select("TTransitTypeID='TT0001'");
                    DataRow[] rows40 = jobData.Tables["TJob"].Select("TTransitTypeID='TT0002'");
                    DataRow[] rowsDouble20 = jobData.Tables["TJob"].Select("TTransitTypeID='TT0003'");
                    // Each TT0003 job counts as two toward the 20 total. For example, 3 TT0001
                    // jobs and 2 TT0003 jobs give 3 + 2*2 = 7 completed.
                    int completed20 = rows20.Length + (rowsDouble20.Length * 2);
                    int completed40 = rows40.Length;
                    viewRow["20Completed"] = completed20.ToString();
                    viewRow["40Completed"] = completed40.ToString();
                    // Remaining is ordered minus completed: 10 ordered with 7 completed gives "3",
                    // and the value goes negative when completed is larger than ordered. All four
                    // counts are stored as strings.
                    viewRow["20Leavings"] = Convert.ToString(container20Number - completed20);
                    viewRow["40Leavings"] = Convert.ToString(container40Number - completed40);
                }
                return viewData;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        public string NewTTruckSourceID(string branchID) => 
            new IDConfig().NewID("TTruckSourceID", "", branchID);

        /// <summary>
        /// Update calls IDConfig.NextID directly with the same key and empty second argument, not
        /// through this method.
        /// </summary>
        public string NextTTruckSourceID(string branchID) => 
            new IDConfig().NextID("TTruckSourceID", "", branchID);

        public DataSet QueryTTruckSource(string queryFactor, string secuString)
        {
            // Single quotes are doubled, the same as in the other searches; a null queryFactor
            // gives LIKE '%%'.
            string likeFactor = " LIKE '%" + queryFactor?.Replace("'", "''") + "%'";
            string condition = "BLNo" + likeFactor;
            condition = condition + " OR TTruckSourceID" + likeFactor;
            condition = condition + " OR GoodsName" + likeFactor;
            condition = "WHERE (" + condition + ")";
            // An empty security filter becomes 1=1, so the AND always has a right-hand side.
            if ((secuString == null) || (secuString == ""))
            {
                secuString = "1=1";
            }
            condition = condition + " AND " + secuString;
            // Every match goes through the view read, so each result row carries the computed
            // 20/40 counts and costs its own job query.
            DataSet data = this.GetVTTruckSourceByCondition(condition);
            if (data == null)
            {
                data = new VTTruckSourceData();
            }
            return data;
        }

        public bool Update(ref DataSet ttrucksourceData)
        {
            ApplicationAssert.CheckCondition(ttrucksourceData != null, "ttrucksourceData can't be null", ApplicationAssert.LineNumber);
            foreach (DataRow row in ttrucksourceData.Tables["TTruckSource"].Rows)
            {
                if (DataRowState.Added == row.RowState)
                {
                    // The branch given to IDConfig comes from the new row's own BranchID column,
                    // not from the caller.
                    string branchID = GHelper.GetDBString(row["BranchID"]);
                    string id = new IDConfig().NextID("TTruckSourceID", "", branchID);
                    row["TTruckSourceID"] = id;
                }
            }
            bool flag = false;
            try
            {
                using (TTruckSources sources = new TTruckSources())
                {
                    // The ref parameter is not passed on by reference here; the data layer gets
                    // the dataset as a plain argument.
                    flag = sources.UpdateTTruckSource(ttrucksourceData);
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return flag;
        }
    }
}
