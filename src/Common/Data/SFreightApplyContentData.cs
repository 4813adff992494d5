/*
 * Creates a DataSet with one SFreightApplyContent table of three string columns, including
 * SFreightApplyID, which shares its name with SFreightApplyData's ID column.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SFreightApplyContentData : DataSet
    {
        public SFreightApplyContentData()
        {
            DataTable table = Tables.Add("SFreightApplyContent");
            table.Columns.Add("SFreightApplyContentID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("SFreightApplyID", typeof(string));
        }
    }
}
