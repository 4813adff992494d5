/*
 * Creates a DataSet whose single table, JobFeeConfirm, has only an ID and a Memo column, both
 * text.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class JobFeeConfirmData : DataSet
    {
        public JobFeeConfirmData()
        {
            DataTable table = Tables.Add("JobFeeConfirm");
            table.Columns.Add("JobFeeConfirmID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
