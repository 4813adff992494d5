/*
 * SDestinationFee rows are read by ID or condition and saved only inside a caller-supplied
 * transaction, since this class has no standalone save overload.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SDestinationFees : DataAccessBase<SDestinationFeeData>
    {
        public SDestinationFees() : base("SDestinationFee")
        {
        }

        public SDestinationFeeData LoadSDestinationFeeBySDestinationFeeID(string id)
        {
            return LoadByID("SDestinationFeeID", id);
        }

        public SDestinationFeeData LoadSDestinationFeeByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// Callers must already hold a transaction and connection to save this table through this
        /// class.
        /// </summary>
        public bool UpdateSDestinationFee(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
