/*
 * Data access for Operator records via DataAccessBase, with loads by ID or condition and updates
 * standalone or with a caller's transaction.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class Operators : DataAccessBase<OperatorData>
    {
        public Operators() : base("Operator")
        {
        }

        public OperatorData LoadOperatorByOperatorID(string id)
        {
            // Key name is "OperatorID".
            return LoadByID("OperatorID", id);
        }

        public OperatorData LoadOperatorByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateOperator(DataSet data)
        {
            return Update(data);
        }

        public bool UpdateOperator(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            // The transaction and connection are forwarded unchanged.
            return Update(data, tx, conn);
        }
    }
}
