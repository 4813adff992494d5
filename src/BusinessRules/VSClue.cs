/*
 * Fetches clue data by condition through a disposable loader and hands opportunity queries on to
 * the VSOpportunity business class.
 */
namespace DormeVan.BusinessRules
{
    using DormeVan.Common.Data;
    using DormeVan.DataAccess;
    using System.Data;

    public class VSClue
    {
        public VSClueData GetVSClueByCondition(string condition)
        {
            VSClueData data;
            using (VSClues clues = new VSClues())
            {
                data = clues.LoadVSClueByCondition(condition);
            }
            // Empty data stands in for null, so callers can read the result without checks.
            if (data == null)
            {
                data = new VSClueData();
            }
            return data;
        }

        public DataSet QueryVSOpportunity(string queryFactor, string secuString)
        {
            string condition = string.Empty;
            // VSOpportunity receives the empty condition set above, and its DataSet is returned as
            // is.
            DataSet set = new VSOpportunity().GetVSOpportunityByCondition(condition);
            return set;
        }
    }
}
