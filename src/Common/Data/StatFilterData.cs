/*
 * Builds a DataSet with one StatFilter table of string FilterValue, FilterDisplay and FilterType
 * plus a bool Checked column; a new row's Checked reads DBNull, not false.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class StatFilterData : DataSet
    {
        public StatFilterData()
        {
            DataTable table = Tables.Add("StatFilter");
            table.Columns.Add("FilterValue", typeof(string));
            table.Columns.Add("Checked", typeof(bool));
            table.Columns.Add("FilterDisplay", typeof(string));
            table.Columns.Add("FilterType", typeof(string));
        }
    }
}
