/*
 * Gives callers new coagent IDs and coagent data sets. Each lookup opens a Coagents instance,
 * disposes it on return, and swaps a null result for an empty CoagentData.
 */
using System;
using DormeVan.Common.Data;
using DormeVan.DataAccess;

namespace DormeVan.BusinessRules
{
    public class Coagent
    {
        public string NextCoagentID()
        {
            int nextValue = new Seq().GetNextValue("CoagentID");
            // Pads to five digits, so 42 gives "C00042". Values above 99999 just grow longer, so
            // 123456 gives "C123456".
            return "C" + nextValue.ToString("00000");
        }

        public CoagentData GetCoagentByCoagentID(string id)
        {
            try
            {
                using (Coagents db = new Coagents())
                {
                    CoagentData data = db.LoadCoagentByCoagentID(id);
                    // When nothing loads, callers get an empty data set with the Coagent schema
                    // instead of null.
                    if (data == null)
                        data = new CoagentData();
                    return data;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public CoagentData GetCoagentByCondition(string condition)
        {
            try
            {
                using (Coagents db = new Coagents())
                {
                    CoagentData data = db.LoadCoagentByCondition(condition);
                    if (data == null)
                        data = new CoagentData();
                    return data;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
