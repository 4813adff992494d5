/*
 * Defines a CJobFeeConfig table holding only its CJobFeeConfigID and a free-text Memo, both
 * strings.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CJobFeeConfigData : DataSet
    {
        public CJobFeeConfigData()
        {
            DataTable table = Tables.Add("CJobFeeConfig");
            table.Columns.Add("CJobFeeConfigID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
