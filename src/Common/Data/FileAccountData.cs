using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class FileAccountData : DataSet
    {
        public FileAccountData()
        {
            Tables.Add("FileAccount");
        }
    }
}
