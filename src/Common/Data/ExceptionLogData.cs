/*
 * Defines a DataSet with one empty ExchangeLog table holding two string columns, ExceptionLogID
 * and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class ExceptionLogData : DataSet
    {
        public ExceptionLogData()
        {
            DataTable table = Tables.Add("ExceptionLog");
            table.Columns.Add("ExceptionLogID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
