/*
 * Typed access to the SMission table, forwarding each lookup and save to the base class.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SMissions : DataAccessBase<SMissionData>
    {
        public SMissions() : base("SMission")
        {
        }

        public SMissionData LoadSMissionBySMissionID(string id)
        {
            return LoadByID("SMissionID", id);
        }

        public SMissionData LoadSMissionByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// The DataSet is taken by ref but never reassigned, so the caller's variable still refers
        /// to the same DataSet afterwards.
        /// </summary>
        public bool UpdateSMission(ref DataSet data)
        {
            return Update(data);
        }
    }
}
