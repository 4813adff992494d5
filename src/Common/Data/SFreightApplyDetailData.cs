/*
 * Creates a DataSet with one SFreightApplyDetail table of three string columns; its
 * SFreightApplyID column carries the same name as SFreightApplyData's ID column.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SFreightApplyDetailData : DataSet
    {
        public SFreightApplyDetailData()
        {
            DataTable table = Tables.Add("SFreightApplyDetail");
            table.Columns.Add("SFreightApplyDetailID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("SFreightApplyID", typeof(string));
        }
    }
}
