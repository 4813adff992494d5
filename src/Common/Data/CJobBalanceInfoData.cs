/*
 * Defines a CJobBalanceInfo table that repeats the CJobBalance columns, swaps CFeeTypeID for
 * FeeTypeID, and adds FundID and an IsSettled flag. Each row shows a balance together with its
 * settlement state.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CJobBalanceInfoData : DataSet
    {
        public CJobBalanceInfoData()
        {
            DataTable table = Tables.Add("CJobBalanceInfo");
            table.Columns.Add("CJobBalanceID", typeof(string));
            table.Columns.Add("AccountID", typeof(string));
            table.Columns.Add("Amount", typeof(decimal));
            table.Columns.Add("BalanceDirectionID", typeof(string));
            table.Columns.Add("BalanceStatusID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("CJobGoodsID", typeof(string));
            table.Columns.Add("CJobID", typeof(string));
            table.Columns.Add("CoagentID", typeof(string));
            table.Columns.Add("CreateID", typeof(string));
            table.Columns.Add("CreateTime", typeof(DateTime));
            table.Columns.Add("FeeTypeID", typeof(string));
            table.Columns.Add("FundID", typeof(string));
            // IsSettled is bool with no default, so a row added without it holds DBNull, which is
            // neither true nor false when read.
            table.Columns.Add("IsSettled", typeof(bool));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("MoneyTypeID", typeof(string));
            // Seq is stored as text, so sorting on it orders "10" before "9".
            table.Columns.Add("Seq", typeof(string));
            table.Columns.Add("TimeStamp", typeof(string));
            table.Columns.Add("UpdateID", typeof(string));
            table.Columns.Add("UpdateTime", typeof(string));
        }
    }
}
