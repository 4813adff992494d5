/*
 * Defines a CoagentInterface table whose rows hold just a CoagentInterfaceID and a Memo, both
 * strings.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CoagentInterfaceData : DataSet
    {
        public CoagentInterfaceData()
        {
            DataTable table = Tables.Add("CoagentInterface");
            table.Columns.Add("CoagentInterfaceID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
