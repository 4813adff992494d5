/*
 * Defines a DataSet with one empty OperatorDefaultWindow table holding two string columns,
 * OperatorDefaultWindowID and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class OperatorDefaultWindowData : DataSet
    {
        public OperatorDefaultWindowData()
        {
            DataTable table = Tables.Add("OperatorDefaultWindow");
            table.Columns.Add("OperatorDefaultWindowID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
