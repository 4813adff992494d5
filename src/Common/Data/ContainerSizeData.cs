/*
 * Defines a ContainerSize table with an ID, a ContainerSizeDefCN text and a TUnit column. TUnit is
 * decimal, so its values keep exact fractions such as 0.5.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class ContainerSizeData : DataSet
    {
        public ContainerSizeData()
        {
            DataTable table = Tables.Add("ContainerSize");
            table.Columns.Add("ContainerSizeID", typeof(string));
            table.Columns.Add("ContainerSizeDefCN", typeof(string));
            table.Columns.Add("TUnit", typeof(decimal));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
