/*
 * Creates a DataSet with a single FileAccount table whose first column is JobID rather than an ID
 * of its own. Five string columns are followed by a decimal Amount.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class FileAccountData : DataSet
    {
        public FileAccountData()
        {
            DataTable table = Tables.Add("FileAccount");
            table.Columns.Add("JobID", typeof(string));
            table.Columns.Add("SO", typeof(string));
            table.Columns.Add("BOLNo", typeof(string));
            table.Columns.Add("FeeTypeID", typeof(string));
            table.Columns.Add("MoneyTypeID", typeof(string));
            table.Columns.Add("Amount", typeof(decimal));
        }
    }
}
