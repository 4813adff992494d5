/*
 * Gives typed access to the OrderForm table: each method forwards to the base with the table name
 * set in the constructor and, for ID lookups, the OrderFormID column.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class OrderForms : DataAccessBase<OrderFormData>
    {
        public OrderForms() : base("OrderForm")
        {
        }

        public OrderFormData LoadOrderFormByOrderFormID(string id)
        {
            return LoadByID("OrderFormID", id);
        }

        public OrderFormData LoadOrderFormByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateOrderForm(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Overload for saves that must join a transaction the caller already opened.
        /// </summary>
        public bool UpdateOrderForm(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
