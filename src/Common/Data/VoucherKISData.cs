/*
 * Empty DataSet with a single VoucherKIS table whose only column is a string ID.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class VoucherKISData : DataSet
    {
        public VoucherKISData()
        {
            DataTable table = Tables.Add("VoucherKIS");
            table.Columns.Add("VoucherKISID", typeof(string));
        }
    }
}
