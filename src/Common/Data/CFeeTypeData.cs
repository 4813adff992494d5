/*
 * Defines a CFeeType table with only a CFeeTypeID string and a free-text Memo column.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CFeeTypeData : DataSet
    {
        public CFeeTypeData()
        {
            DataTable table = Tables.Add("CFeeType");
            table.Columns.Add("CFeeTypeID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
