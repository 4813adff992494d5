/*
 * Reads and saves truck records, in the same way as the job balance rules. The condition read and
 * the ID read return an empty TTruckData instead of null. The search builds a LIKE filter over
 * truck number and description, and Update gives new rows six-digit sequence IDs before saving
 * through TTrucks. Update takes the dataset by reference and passes it on by reference.
 */
namespace DormeVan.BusinessRules
{
    using DormeVan.Common.Data;
    using DormeVan.DataAccess;
    using DormeVan.SystemFrameworks;
    using System;
    using System.Data;

    public class TTruck
    {
        /// <summary>
        /// Uses the TTruckID sequence and pads the value to at least six digits, so 5 becomes
        /// "000005".
        /// </summary>
        public string NextTTruckID() => 
            new Seq().GetNextValue("TTruckID").ToString("000000");

        public TTruckData GetTTruckByCondition(string condition)
        {
            TTruckData data;
            try
            {
                using (TTrucks trucks = new TTrucks())
                {
                    data = trucks.LoadTTruckByCondition(condition);
                }
                if (data == null)
                {
                    data = new TTruckData();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return data;
        }

        public TTruckData GetTTruckByTTruckID(string id)
        {
            TTruckData data;
            try
            {
                using (TTrucks trucks = new TTrucks())
                {
                    data = trucks.LoadTTruckByTTruckID(id);
                }
                if (data == null)
                {
                    data = new TTruckData();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return data;
        }

        public DataSet QueryTTruck(string queryFactor, string secuString)
        {
            string likeFactor = " LIKE '%" + queryFactor?.Replace("'", "''") + "%'";
            string condition = "TTruckNumber" + likeFactor;
            condition = condition + " OR TTruckDec" + likeFactor;
            condition = "WHERE (" + condition + ")";
            // An empty security filter becomes the always-true 1=1, so the clause always ends in
            // AND, e.g. WHERE (TTruckNumber LIKE '%A%' OR TTruckDec LIKE '%A%') AND 1=1.
            if ((secuString == null) || (secuString == ""))
            {
                secuString = "1=1";
            }
            condition = condition + " AND " + secuString;
            DataSet set = this.GetTTruckByCondition(condition);
            if (set == null)
            {
                set = new TTruckData();
            }
            return set;
        }

        public bool Update(ref DataSet ttruckData)
        {
            ApplicationAssert.CheckCondition(ttruckData != null, "ttruckData can't be null", ApplicationAssert.LineNumber);
            // Needs a table named TTruck. New rows get their IDs here, before the data layer runs
            // its insert.
            foreach (DataRow row in ttruckData.Tables["TTruck"].Rows)
            {
                if (DataRowState.Added == row.RowState)
                {
                    row["TTruckID"] = this.NextTTruckID();
                }
            }
            bool flag = false;
            try
            {
                using (TTrucks trucks = new TTrucks())
                {
                    // The dataset goes to the data layer by reference, so if the data layer
                    // assigns a new dataset, the caller's variable receives it through this
                    // method's ref parameter.
                    flag = trucks.UpdateTTruck(ref ttruckData);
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
