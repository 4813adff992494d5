/*
 * Defines a CJobTypeFeeType table of two string columns, its CJobTypeFeeTypeID and a Memo, with no
 * key set.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CJobTypeFeeTypeData : DataSet
    {
        public CJobTypeFeeTypeData()
        {
            DataTable table = Tables.Add("CJobTypeFeeType");
            table.Columns.Add("CJobTypeFeeTypeID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
