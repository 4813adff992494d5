/*
 * Builds a DataSet with one SRateLCL table of two string columns, the SRateLCLID and a memo,
 * starting empty.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SRateLCLData : DataSet
    {
        public SRateLCLData()
        {
            DataTable table = Tables.Add("SRateLCL");
            table.Columns.Add("SRateLCLID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
