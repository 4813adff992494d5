/*
 * Defines a BranchProperty table of just two string columns: the entry's own ID and the BranchID
 * it belongs to.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class BranchPropertyData : DataSet
    {
        public BranchPropertyData()
        {
            DataTable table = Tables.Add("BranchProperty");
            table.Columns.Add("BranchPropertyID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
        }
    }
}
