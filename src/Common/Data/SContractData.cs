/*
 * Builds a DataSet with one SContract table holding two string columns, the SContractID and a
 * memo.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class SContractData : DataSet
    {
        public SContractData()
        {
            DataTable table = Tables.Add("SContract");
            table.Columns.Add("SContractID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
