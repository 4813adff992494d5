/*
 * Holds rows in one AccountFund table, each pairing an AccountID with a FundID, a decimal
 * FundAmount and its money type.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class AccountFundData : DataSet
    {
        public AccountFundData()
        {
            DataTable table = Tables.Add("AccountFund");
            table.Columns.Add("AccountFundID", typeof(string));
            table.Columns.Add("AccountID", typeof(string));
            table.Columns.Add("FundID", typeof(string));
            table.Columns.Add("FundAmount", typeof(decimal));
            table.Columns.Add("FundMoneyTypeID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
