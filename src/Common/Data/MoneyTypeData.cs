/*
 * Defines a DataSet with one empty MoneyType table whose only column is the string MoneyTypeID.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class MoneyTypeData : DataSet
    {
        public MoneyTypeData()
        {
            DataTable table = Tables.Add("MoneyType");
            table.Columns.Add("MoneyTypeID", typeof(string));
        }
    }
}
