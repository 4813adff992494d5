/*
 * Defines a DataSet with one empty LineDef table holding two string columns, LineDefID and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class LineDefData : DataSet
    {
        public LineDefData()
        {
            DataTable table = Tables.Add("LineDef");
            table.Columns.Add("LineDefID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
