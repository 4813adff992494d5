/*
 * Defines a DataSet with one empty FTContainerNumber table of two string columns:
 * FTContainerNumberID and Memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class FTContainerNumberData : DataSet
    {
        public FTContainerNumberData()
        {
            DataTable table = Tables.Add("FTContainerNumber");
            table.Columns.Add("FTContainerNumberID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
