/*
 * Defines a CoagentFactory table with only a CoagentFactoryID string and a free-text Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CoagentFactoryData : DataSet
    {
        public CoagentFactoryData()
        {
            DataTable table = Tables.Add("CoagentFactory");
            table.Columns.Add("CoagentFactoryID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
