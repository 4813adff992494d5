/*
 * Defines a two-column BranchVoucherConfig table that pairs each BranchVoucherConfigID with a
 * BranchID, both stored as strings.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class BranchVoucherConfigData : DataSet
    {
        public BranchVoucherConfigData()
        {
            DataTable table = Tables.Add("BranchVoucherConfig");
            table.Columns.Add("BranchVoucherConfigID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
        }
    }
}
