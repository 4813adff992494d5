/*
 * Defines a CJobGoods table that links goods rows to a CJob by CJobID. ContainerNum and
 * ContainerSizeID are kept as strings.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class CJobGoodsData : DataSet
    {
        public CJobGoodsData()
        {
            DataTable table = Tables.Add("CJobGoods");
            table.Columns.Add("CJobGoodsID", typeof(string));
            table.Columns.Add("CJobID", typeof(string));
            table.Columns.Add("ContainerNum", typeof(string));
            table.Columns.Add("ContainerSizeID", typeof(string));
            table.Columns.Add("Memo", typeof(string));
        }
    }
}
