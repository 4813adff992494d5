/*
 * Creates a DataSet with one empty ObjectVersion table. It pairs a string ObjectName with an int
 * ObjectVersion and adds string ID and Memo columns.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class ObjectVersionData : DataSet
    {
        public ObjectVersionData()
        {
            DataTable table = Tables.Add("ObjectVersion");
            table.Columns.Add("ObjectVersionID", typeof(string));
            table.Columns.Add("ObjectName", typeof(string));
            table.Columns.Add("ObjectVersion", typeof(int));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
