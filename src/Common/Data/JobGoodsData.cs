/*
 * Builds a DataSet with one JobGoods table and exposes the table through a property. Its rows
 * carry JobID and JobTruckID references plus decimal Piece, GrossWeight and Measurement values.
 */
using System;
using System.Data;

namespace DormeVan.Common.Data
{
    [Serializable]
    public class JobGoodsData : DataSet
    {
        public JobGoodsData()
        {
            DataTable table = Tables.Add("JobGoods");
            table.Columns.Add("JobGoodsID", typeof(string));
            table.Columns.Add("JobID", typeof(string));
            table.Columns.Add("JobTruckID", typeof(string));
            table.Columns.Add("PackTypeID", typeof(string));
            table.Columns.Add("Piece", typeof(decimal));
            table.Columns.Add("GrossWeight", typeof(decimal));
            table.Columns.Add("Measurement", typeof(decimal));
            table.Columns.Add("ContainerSizeID", typeof(string));
            table.Columns.Add("ContainerNumber", typeof(string));
        }

        public DataTable JobGoods
        {
            // Resolves the table by name on every get, returning null if the table was removed
            // from Tables.
            get { return Tables["JobGoods"]; }
        }
    }
}
