/*
 * Reads rows of the VSOpportunity view through the VSOpportunitys data-access object. The
 * condition read returns an empty VSOpportunityData when the loader returns null. The batch read
 * loads one view row for each entry in an ID table and collects them into a single dataset.
 */
namespace DormeVan.BusinessRules
{
    using DormeVan.Common;
    using DormeVan.Common.Data;
    using DormeVan.DataAccess;
    using DormeVan.SystemFrameworks;
    using System;
    using System.Data;

    public class VSOpportunity
    {
        public VSOpportunityData GetVSOpportunityByCondition(string condition)
        {
            VSOpportunityData data;
            using (VSOpportunitys opportunities = new VSOpportunitys())
            {
                data = opportunities.LoadVSOpportunityByCondition(condition);
            }
            if (data == null)
            {
                data = new VSOpportunityData();
            }
            return data;
        }

        public VSOpportunityData GetVSOpportunityByDSID(DataSet dsID)
        {
            ApplicationAssert.CheckCondition(dsID != null, "dsID can't be null", ApplicationAssert.LineNumber);
            VSOpportunityData data = new VSOpportunityData();
            // A single loader is used for the whole ID loop. The account version of this method
            // goes through the condition read and creates a new loader for each ID.
            using (VSOpportunitys opportunities = new VSOpportunitys())
            {
                foreach (DataRow row in dsID.Tables["ID"].Rows)
                {
                    string opportunityID = GHelper.GetDBString(row["ID"]);
                    // Single quotes in each ID are doubled. Each ID must match exactly one view
                    // row, otherwise the assertion fails.
                    string condition = " WHERE SOpportunityID='" + opportunityID?.Replace("'", "''") + "'";
                    DataSet set = opportunities.LoadVSOpportunityByCondition(condition);
                    ApplicationAssert.CheckCondition(set != null, "dsTmp can't be null", ApplicationAssert.LineNumber);
                    ApplicationAssert.CheckCondition(set.Tables["VSOpportunity"].Rows.Count == 1, "dsTmp Row count must be null", ApplicationAssert.LineNumber);
                    // The imported rows keep the order of the ID table, with the values and row
                    // state each had when loaded.
                    data.Tables["VSOpportunity"].ImportRow(set.Tables["VSOpportunity"].Rows[0]);
                }
            }
            if (data == null)
            {
                data = new VSOpportunityData();
            }
            return data;
        }

        public DataSet QueryVSOpportunity(string queryFactor, string secuString)
        {
            string condition = string.Empty;
            DataSet set = new VSOpportunity().GetVSOpportunityByCondition(condition);
            return set;
        }
    }
}
