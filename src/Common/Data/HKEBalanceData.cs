/*
 * Creates a DataSet with one empty HKEBalance table of nine columns. Amount is decimal, and every
 * other column, including the ID, account, branch and order references, is a string.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class HKEBalanceData : DataSet
    {
        public HKEBalanceData()
        {
            DataTable table = Tables.Add("HKEBalance");
            table.Columns.Add("HKEBalanceID", typeof(string));
            table.Columns.Add("AccountID", typeof(string));
            // Amount rejects any value that cannot be converted to decimal, such as non-numeric
            // text.
            table.Columns.Add("Amount", typeof(decimal));
            table.Columns.Add("BalanceDirectionID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("CoagentID", typeof(string));
            table.Columns.Add("HKEOrderID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("MoneyTypeID", typeof(string));
        }
    }
}
