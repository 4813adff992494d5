/*
 * Defines a CJobLog table of entries tied to a CJob by CJobID, each with a DateTime OperateTime
 * and a text Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CJobLogData : DataSet
    {
        public CJobLogData()
        {
            DataTable table = Tables.Add("CJobLog");
            table.Columns.Add("CJobLogID", typeof(string));
            table.Columns.Add("CJobID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
            table.Columns.Add("OperateTime", typeof(DateTime));
        }
    }
}
