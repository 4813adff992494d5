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
                VTTruckSourceData data2 = new VTTruckSourceData();
                foreach (DataRow row in data.Tables["TTruckSource"].Rows)
                {
                    DataRow row2 = data2.Tables["VTTruckSource"].NewRow();
                    data2.Tables["VTTruckSource"].Rows.Add(row2);
                    row2["TTruckSourceID"] = row["TTruckSourceID"];
                    row2["TJobModeID"] = row["TJobModeID"];
                    row2["TJobTypeID"] = row["TJobTypeID"];
                    row2["BookingTime"] = row["BookingTime"];
                    row2["CustomerID"] = row["CustomerID"];
                    row2["CustomerPIC"] = row["CustomerPIC"];
                    row2["CustomerTEL"] = row["CustomerTEL"];
                    row2["CustomerFAX"] = row["CustomerFAX"];
                    row2["CustomerMobile"] = row["CustomerMobile"];
                    row2["BLNo"] = row["BLNo"];
                    row2["GoodsName"] = row["GoodsName"];
                    row2["Container20Number"] = row["Container20Number"];
                    row2["Container40Number"] = row["Container40Number"];
                    row2["PickupStackID"] = row["PickupStackID"];
                    row2["DeliveryStackID"] = row["DeliveryStackID"];
                    row2["TRegionID"] = row["TRegionID"];
                    row2["Address"] = row["Address"];
                    row2["TTruckSourceStatusID"] = row["TTruckSourceStatusID"];
                    row2["CreateTime"] = row["CreateTime"];
                    row2["Creator"] = row["Creator"];
                    row2["Memo"] = row["Memo"];
                    string dBString = GHelper.GetDBString(row["TTruckSourceID"]);
                    string str2 = "WHERE TTruckSourceID='" + dBString + "'AND TJobStatusID<>'Disabled'";
                    TJobs jobs = new TJobs();
                    DataSet set2 = jobs.LoadTJobByCondition(str2);
                    int dBInt = GHelper.GetDBInt(row["Container20Number"]);
                    int num2 = GHelper.GetDBInt(row["Container40Number"]);
                    int num3 = 0;
                    int num4 = 0;
                    DataRow[] rowArray = set2.Tables["TJob"].Select("TTransitTypeID='TT0001'");
                    DataRow[] rowArray2 = set2.Tables["TJob"].Select("TTransitTypeID='TT0002'");
                    DataRow[] rowArray3 = set2.Tables["TJob"].Select("TTransitTypeID='TT0003'");
                    num3 = rowArray.Length + (rowArray3.Length * 2);
                    num4 = rowArray2.Length;
                    row2["20Completed"] = num3.ToString();
                    row2["40Completed"] = num4.ToString();
                    row2["20Leavings"] = Convert.ToString(dBInt - num3);
                    row2["40Leavings"] = Convert.ToString(num2 - num4);
                }
                return data2;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        public string NewTTruckSourceID(string branchID) => 
            new IDConfig().NewID("TTruckSourceID", "", branchID);

        public string NextTTruckSourceID(string branchID) => 
            new IDConfig().NextID("TTruckSourceID", "", branchID);

        public DataSet QueryTTruckSource(string queryFactor, string secuString)
        {
            string str = " LIKE '%" + queryFactor?.Replace("'", "''") + "%'";
            string str2 = "BLNo" + str;
            str2 = str2 + " OR TTruckSourceID" + str;
            str2 = str2 + " OR GoodsName" + str;
            str2 = "WHERE (" + str2 + ")";
            if ((secuString == null) || (secuString == ""))
            {
                secuString = "1=1";
            }
            str2 = str2 + " AND " + secuString;
            DataSet vTTruckSourceByCondition = this.GetVTTruckSourceByCondition(str2);
            if (vTTruckSourceByCondition == null)
            {
                vTTruckSourceByCondition = new VTTruckSourceData();
            }
            return vTTruckSourceByCondition;
        }

        public bool Update(ref DataSet ttrucksourceData)
        {
            ApplicationAssert.CheckCondition(ttrucksourceData != null, "ttrucksourceData can't be null", ApplicationAssert.LineNumber);
            foreach (DataRow row in ttrucksourceData.Tables["TTruckSource"].Rows)
            {
                if (DataRowState.Added == row.RowState)
                {
                    string dBString = GHelper.GetDBString(row["BranchID"]);
                    string id = new IDConfig().NextID("TTruckSourceID", "", dBString);
                    row["TTruckSourceID"] = id;
                }
            }
            bool flag = false;
            try
            {
                using (TTruckSources sources = new TTruckSources())
                {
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
