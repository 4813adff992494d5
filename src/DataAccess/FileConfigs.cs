/*
 * Thin FileConfig wrapper over DataAccessBase: the constructor supplies the name "FileConfig" and
 * each method makes one base call.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class FileConfigs : DataAccessBase<FileConfigData>
    {
        public FileConfigs() : base("FileConfig")
        {
        }

        public FileConfigData LoadFileConfigByFileConfigID(string id)
        {
            // Uses "FileConfigID" as the key name for the lookup.
            return LoadByID("FileConfigID", id);
        }

        public FileConfigData LoadFileConfigByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateFileConfig(DataSet data)
        {
            return Update(data);
        }
    }
}
