/*
 * Wraps the generic base for the OrderFormPickInfo table. It offers lookup by its ID column,
 * lookup by a caller-written condition, and saves with or without a caller transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class OrderFormPickInfos : DataAccessBase<OrderFormPickInfoData>
    {
        public OrderFormPickInfos() : base("OrderFormPickInfo")
        {
        }

        public OrderFormPickInfoData LoadOrderFormPickInfoByOrderFormPickInfoID(string id)
        {
            return LoadByID("OrderFormPickInfoID", id);
        }

        /// <summary>
        /// The condition text goes to the base unchanged, so the caller must write it in the form
        /// the base expects; this class adds no checks.
        /// </summary>
        public OrderFormPickInfoData LoadOrderFormPickInfoByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateOrderFormPickInfo(DataSet data)
        {
            return Update(data);
        }

        public bool UpdateOrderFormPickInfo(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
