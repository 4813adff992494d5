/*
 * Defines a CJobBalance table whose rows record one Amount against a CJob. Each row also holds
 * direction, status, fee type, money type, branch and coagent IDs, plus create and update stamps.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CJobBalanceData : DataSet
    {
        public CJobBalanceData()
        {
            DataTable table = Tables.Add("CJobBalance");
            table.Columns.Add("CJobBalanceID", typeof(string));
            table.Columns.Add("AccountID", typeof(string));
            // Amount is the only decimal column. Seq is text, so sorting on it puts "10" before
            // "9".
            table.Columns.Add("Amount", typeof(decimal));
            table.Columns.Add("BalanceDirectionID", typeof(string));
            table.Columns.Add("BalanceStatusID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("CFeeTypeID", typeof(string));
            table.Columns.Add("CJobGoodsID", typeof(string));
            table.Columns.Add("CJobID", typeof(string));
            table.Columns.Add("CoagentID", typeof(string));
            table.Columns.Add("CreateID", typeof(string));
            // CreateTime is DateTime but UpdateTime is a string, so the two stamps need different
            // handling when compared.
            table.Columns.Add("CreateTime", typeof(DateTime));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("MoneyTypeID", typeof(string));
            table.Columns.Add("Seq", typeof(string));
            table.Columns.Add("TimeStamp", typeof(string));
            table.Columns.Add("UpdateID", typeof(string));
            table.Columns.Add("UpdateTime", typeof(string));
        }
    }
}
