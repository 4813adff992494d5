/*
 * Defines a DataSet with one empty OfficialFile table holding two string columns, OfficialFileID
 * and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class OfficialFileData : DataSet
    {
        public OfficialFileData()
        {
            DataTable table = Tables.Add("OfficialFile");
            table.Columns.Add("OfficialFileID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
