/*
 * Provides a DataSet with one empty OAStatDailyTarget table of three string columns: its own ID,
 * an OAStatDailyID and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class OAStatDailyTargetData : DataSet
    {
        public OAStatDailyTargetData()
        {
            DataTable table = Tables.Add("OAStatDailyTarget");
            table.Columns.Add("OAStatDailyTargetID", typeof(string));
            table.Columns.Add("OAStatDailyID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
