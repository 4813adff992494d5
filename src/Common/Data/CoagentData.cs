/*
 * Defines the Coagent table, holding CoagentID, CoagentNameEN, CoagentNameCN, CoagentShort and
 * FSID. An empty instance of it is what the Coagent lookups return when nothing loads.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CoagentData : DataSet
    {
        public CoagentData()
        {
            DataTable table = Tables.Add("Coagent");
            table.Columns.Add("CoagentID", typeof(string));
            table.Columns.Add("CoagentNameEN", typeof(string));
            table.Columns.Add("CoagentNameCN", typeof(string));
            table.Columns.Add("CoagentShort", typeof(string));
            table.Columns.Add("FSID", typeof(string));
        }
    }
}
