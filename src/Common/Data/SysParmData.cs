/*
 * Creates a DataSet with one SysParm table pairing a string SysParmID with a string SysParmValue,
 * so every value is stored as text.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SysParmData : DataSet
    {
        public SysParmData()
        {
            DataTable table = Tables.Add("SysParm");
            table.Columns.Add("SysParmID", typeof(string));
            table.Columns.Add("SysParmValue", typeof(string));
        }
    }
}
