/*
 * Creates a DataSet holding one RemindItemTypeValue table with two string columns, its ID and a
 * memo, and no rows yet.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class RemindItemTypeValueData : DataSet
    {
        public RemindItemTypeValueData()
        {
            DataTable table = Tables.Add("RemindItemTypeValue");
            table.Columns.Add("RemindItemTypeValueID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
