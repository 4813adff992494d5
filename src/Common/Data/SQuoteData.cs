/*
 * Creates a DataSet with one SQuote table of two string columns; no primary key is set, so
 * repeated SQuoteID values pass.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SQuoteData : DataSet
    {
        public SQuoteData()
        {
            DataTable table = Tables.Add("SQuote");
            table.Columns.Add("SQuoteID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
