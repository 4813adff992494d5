/*
 * Builds an empty DataSet whose only table, VSOpportunity, has two string columns: an opportunity
 * ID and a memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class VSOpportunityData : DataSet
    {
        public VSOpportunityData()
        {
            DataTable table = Tables.Add("VSOpportunity");
            table.Columns.Add("SOpportunityID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
