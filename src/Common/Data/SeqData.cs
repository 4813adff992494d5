/*
 * Builds a DataSet with one Seq table of six columns: integer SeqID and CurrentValue around a
 * string ObjectID and three string ObjectParm columns. Cells left unset read as DBNull, not zero,
 * so callers reading CurrentValue must handle that.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SeqData : DataSet
    {
        public SeqData()
        {
            DataTable table = Tables.Add("Seq");
            table.Columns.Add("SeqID", typeof(int));
            table.Columns.Add("ObjectID", typeof(string));
            table.Columns.Add("ObjectParm1", typeof(string));
            table.Columns.Add("ObjectParm2", typeof(string));
            table.Columns.Add("ObjectParm3", typeof(string));
            table.Columns.Add("CurrentValue", typeof(int));
        }
    }
}
