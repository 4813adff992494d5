/*
 * Builds a DataSet with one SFreightApply table of two string columns, SFreightApplyID and Memo,
 * and no rows yet.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SFreightApplyData : DataSet
    {
        public SFreightApplyData()
        {
            DataTable table = Tables.Add("SFreightApply");
            table.Columns.Add("SFreightApplyID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
