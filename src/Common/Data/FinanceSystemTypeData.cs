/*
 * Defines a DataSet whose only table, FinanceSystemType, starts empty with two string columns:
 * FinanceSystemTypeID and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class FinanceSystemTypeData : DataSet
    {
        public FinanceSystemTypeData()
        {
            DataTable table = Tables.Add("FinanceSystemType");
            table.Columns.Add("FinanceSystemTypeID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
