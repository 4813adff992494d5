/*
 * Creates a DataSet holding one SPlans table with two string columns, SPlansID and a memo, and no
 * rows.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SPlansData : DataSet
    {
        public SPlansData()
        {
            DataTable table = Tables.Add("SPlans");
            table.Columns.Add("SPlansID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
