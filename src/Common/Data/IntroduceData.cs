/*
 * Defines a DataSet with one empty Introduce table holding two string columns, IntroduceID and
 * Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class IntroduceData : DataSet
    {
        public IntroduceData()
        {
            DataTable table = Tables.Add("Introduce");
            table.Columns.Add("IntroduceID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
