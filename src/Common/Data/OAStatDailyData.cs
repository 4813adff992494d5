/*
 * Defines a DataSet with one empty OAStatDaily table holding two string columns, OAStatDailyID and
 * Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class OAStatDailyData : DataSet
    {
        public OAStatDailyData()
        {
            DataTable table = Tables.Add("OAStatDaily");
            table.Columns.Add("OAStatDailyID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
