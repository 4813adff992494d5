/*
 * Typed DataSet holding one table, VSClue, with two string columns: a clue ID and a memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class VSClueData : DataSet
    {
        public VSClueData()
        {
            DataTable table = Tables.Add("VSClue");
            table.Columns.Add("SClueID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
