/*
 * Defines a three-column BranchBank table that links each BranchBankID to its BranchID, with a
 * free-text Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class BranchBankData : DataSet
    {
        public BranchBankData()
        {
            DataTable table = Tables.Add("BranchBank");
            table.Columns.Add("BranchBankID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
