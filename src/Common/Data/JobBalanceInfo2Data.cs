/*
 * Builds a DataSet with one empty JobBalanceInfo2 table of twenty-five columns. It repeats most
 * JobBalance column names alongside columns such as SO, BOLNo, Volume, ContainerInfo, ETD, Vessel,
 * POL, POD and Destination. Amount is decimal, CreateTime is DateTime, and everything else is a
 * string.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class JobBalanceInfo2Data : DataSet
    {
        public JobBalanceInfo2Data()
        {
            DataTable table = Tables.Add("JobBalanceInfo2");
            // The column order differs from JobBalanceData: Amount is ordinal 6 here but ordinal 3
            // there. Rows copied between the two must therefore be mapped by column name, not by
            // index.
            table.Columns.Add("JobBalanceID", typeof(string));
            table.Columns.Add("JobID", typeof(string));
            table.Columns.Add("BalanceDirectionID", typeof(string));
            table.Columns.Add("CoagentID", typeof(string));
            table.Columns.Add("FeeTypeID", typeof(string));
            table.Columns.Add("MoneyTypeID", typeof(string));
            table.Columns.Add("Amount", typeof(decimal));
            table.Columns.Add("SO", typeof(string));
            table.Columns.Add("BOLNo", typeof(string));
            table.Columns.Add("Volume", typeof(string));
            table.Columns.Add("ContainerInfo", typeof(string));
            table.Columns.Add("ETD", typeof(string));
            table.Columns.Add("Vessel", typeof(string));
            table.Columns.Add("POL", typeof(string));
            table.Columns.Add("POD", typeof(string));
            table.Columns.Add("Destination", typeof(string));
            table.Columns.Add("AccountID", typeof(string));
            table.Columns.Add("BranchID", typeof(string));
            table.Columns.Add("CreateID", typeof(string));
            table.Columns.Add("CreateTime", typeof(DateTime));
            table.Columns.Add("UpdateID", typeof(string));
            table.Columns.Add("UpdateTime", typeof(string));
            table.Columns.Add("TimeStamp", typeof(string));
            table.Columns.Add("BalanceStatusID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
