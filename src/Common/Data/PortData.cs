/*
 * Builds a DataSet with one Port table of three string columns: PortID, PortName and Memo, with no
 * rows until the caller fills it.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class PortData : DataSet
    {
        public PortData()
        {
            DataTable table = Tables.Add("Port");
            table.Columns.Add("PortID", typeof(string));
            table.Columns.Add("PortName", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
