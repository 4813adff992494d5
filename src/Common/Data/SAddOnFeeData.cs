/*
 * Builds a DataSet with one SAddOnFee table of two string columns, SAddOnFeeID and Memo, ready to
 * be filled.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SAddOnFeeData : DataSet
    {
        public SAddOnFeeData()
        {
            DataTable table = Tables.Add("SAddOnFee");
            table.Columns.Add("SAddOnFeeID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
