/*
 * Wraps DataAccessBase for the CoagentSales table, keyed on CoagentSalesID, with a condition query
 * and a plain update.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class CoagentSaless : DataAccessBase<CoagentSalesData>
    {
        public CoagentSaless() : base("CoagentSales")
        {
        }

        public CoagentSalesData LoadCoagentSalesByCoagentSalesID(string id)
        {
            return LoadByID("CoagentSalesID", id);
        }

        /// <summary>
        /// The condition text is forwarded to the base class as given.
        /// </summary>
        public CoagentSalesData LoadCoagentSalesByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateCoagentSales(DataSet data)
        {
            return Update(data);
        }
    }
}
