/*
 * Defines a BusiType table holding a single string column, BusiTypeID, and nothing else.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class BusiTypeData : DataSet
    {
        public BusiTypeData()
        {
            DataTable table = Tables.Add("BusiType");
            table.Columns.Add("BusiTypeID", typeof(string));
        }
    }
}
