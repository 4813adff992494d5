/*
 * Builds a DataSet with one SOpportunity table of two string columns, SOpportunityID and Memo,
 * starting with no rows.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SOpportunityData : DataSet
    {
        public SOpportunityData()
        {
            DataTable table = Tables.Add("SOpportunity");
            table.Columns.Add("SOpportunityID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
