/*
 * Delegates CoagentInvoiceHeader access to DataAccessBase: lookup by CoagentInvoiceHeaderID, a
 * condition query, and a plain update.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class CoagentInvoiceHeaders : DataAccessBase<CoagentInvoiceHeaderData>
    {
        public CoagentInvoiceHeaders() : base("CoagentInvoiceHeader")
        {
        }

        public CoagentInvoiceHeaderData LoadCoagentInvoiceHeaderByCoagentInvoiceHeaderID(string id)
        {
            return LoadByID("CoagentInvoiceHeaderID", id);
        }

        public CoagentInvoiceHeaderData LoadCoagentInvoiceHeaderByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// Saves through the base Update and returns its flag; this class offers no transactional
        /// overload.
        /// </summary>
        public bool UpdateCoagentInvoiceHeader(DataSet data)
        {
            return Update(data);
        }
    }
}
