/*
 * Reads rows of the VSRO view through the VSROs data-access object. The condition read returns an
 * empty VSROData when the loader returns null. The batch read looks up each SROID listed in an ID
 * table and collects exactly one row for each into a single dataset.
 */
namespace DormeVan.BusinessRules
{
    using DormeVan.Common;
    using DormeVan.Common.Data;
    using DormeVan.DataAccess;
    using DormeVan.SystemFrameworks;
    using System;
    using System.Data;

    public class VSRO
    {
        public VSROData GetVSROByCondition(string condition)
        {
            VSROData data;
            using (VSROs rs = new VSROs())
            {
                data = rs.LoadVSROByCondition(condition);
            }
            if (data == null)
            {
                data = new VSROData();
            }
            return data;
        }

        public VSROData GetVSROByDSID(DataSet dsID)
        {
            ApplicationAssert.CheckCondition(dsID != null, "dsID can't be null", ApplicationAssert.LineNumber);
            VSROData data = new VSROData();
            // One loader serves every ID in the loop and is disposed after the last lookup.
            using (VSROs rs = new VSROs())
            {
                foreach (DataRow row in dsID.Tables["ID"].Rows)
                {
                    string sroID = GHelper.GetDBString(row["ID"]);
                    // Single quotes in each ID are doubled, and each ID must find exactly one VSRO
                    // row or the assertion fails.
                    string condition = " WHERE SROID='" + sroID?.Replace("'", "''") + "'";
                    DataSet set = rs.LoadVSROByCondition(condition);
                    ApplicationAssert.CheckCondition(set != null, "dsTmp can't be null", ApplicationAssert.LineNumber);
                    ApplicationAssert.CheckCondition(set.Tables["VSRO"].Rows.Count == 1, "dsTmp Row count must be null", ApplicationAssert.LineNumber);
                    data.Tables["VSRO"].ImportRow(set.Tables["VSRO"].Rows[0]);
                }
            }
            if (data == null)
            {
                data = new VSROData();
            }
            return data;
        }

        public DataSet QueryVSRO(string queryFactor, string secuString)
        {
            string condition = string.Empty;
            DataSet set = new VSRO().GetVSROByCondition(condition);
            return set;
        }
    }
}
