/*
 * Creates a DataSet with one SecuObj table that has only one column, the string SecuObjID.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SecuObjData : DataSet
    {
        public SecuObjData()
        {
            DataTable table = Tables.Add("SecuObj");
            table.Columns.Add("SecuObjID", typeof(string));
        }
    }
}
