/*
 * Defines a CoagentInvoiceHeader table of two string columns, CoagentInvoiceHeaderID and Memo,
 * with no key or constraints.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CoagentInvoiceHeaderData : DataSet
    {
        public CoagentInvoiceHeaderData()
        {
            DataTable table = Tables.Add("CoagentInvoiceHeader");
            table.Columns.Add("CoagentInvoiceHeaderID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
