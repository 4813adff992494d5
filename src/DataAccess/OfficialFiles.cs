/*
 * Forwards OfficialFile load and update calls to DataAccessBase; the constructor fixes the name
 * "OfficialFile".
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class OfficialFiles : DataAccessBase<OfficialFileData>
    {
        public OfficialFiles() : base("OfficialFile")
        {
        }

        public OfficialFileData LoadOfficialFileByOfficialFileID(string id)
        {
            // Key name is "OfficialFileID".
            return LoadByID("OfficialFileID", id);
        }

        public OfficialFileData LoadOfficialFileByCondition(string condition)
        {
            // Condition string reaches the base unchanged.
            return LoadByCondition(condition);
        }

        public bool UpdateOfficialFile(DataSet data)
        {
            // DataSet-only update.
            return Update(data);
        }
    }
}
