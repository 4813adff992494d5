/*
 * Creates a DataSet with one SClue table of two string columns; no primary key is set, so
 * duplicate SClueID values are accepted.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SClueData : DataSet
    {
        public SClueData()
        {
            DataTable table = Tables.Add("SClue");
            table.Columns.Add("SClueID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
