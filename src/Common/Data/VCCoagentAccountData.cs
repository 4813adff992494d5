/*
 * Builds a DataSet with one VCCoagentAccount table: string CoagentID, BalanceDirectionID, BranchID
 * and MoneyTypeID around a single decimal Amount column.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class VCCoagentAccountData : DataSet
    {
        public VCCoagentAccountData()
        {
            DataTable table = Tables.Add("VCCoagentAccount");
            table.Columns.Add("CoagentID", typeof(string));
            table.Columns.Add("Amount", typeof(decimal));
            table.Columns.Add("BalanceDirectionID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("MoneyTypeID", typeof(string));
        }
    }
}
