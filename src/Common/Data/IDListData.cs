/*
 * Defines a DataSet with one empty ID table of three string columns.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class IDListData : DataSet
    {
        /// <summary>
        /// These constants equal the table and column names the constructor uses. Renaming only one
        /// side makes lookups such as Tables[ID_TABLE] return null.
        /// </summary>
        public const string ID_TABLE = "ID";
        public const string ID_FIELD = "ID";

        public IDListData()
        {
            DataTable table = Tables.Add("ID");
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("Attribute1", typeof(string));
            table.Columns.Add("Value", typeof(string));
        }
    }
}
