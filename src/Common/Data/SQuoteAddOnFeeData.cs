/*
 * Builds a DataSet with one SQuoteAddOnFee table of two string columns, SQuoteAddOnFeeID and Memo,
 * initially without rows.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SQuoteAddOnFeeData : DataSet
    {
        public SQuoteAddOnFeeData()
        {
            DataTable table = Tables.Add("SQuoteAddOnFee");
            table.Columns.Add("SQuoteAddOnFeeID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
