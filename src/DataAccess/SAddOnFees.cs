/*
 * Forwards SAddOnFee lookups and saves to the base bound to the SAddOnFee table; the two Update
 * overloads differ only in whether the caller's transaction and connection are passed along.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SAddOnFees : DataAccessBase<SAddOnFeeData>
    {
        public SAddOnFees() : base("SAddOnFee")
        {
        }

        public SAddOnFeeData LoadSAddOnFeeBySAddOnFeeID(string id)
        {
            return LoadByID("SAddOnFeeID", id);
        }

        public SAddOnFeeData LoadSAddOnFeeByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSAddOnFee(DataSet data)
        {
            return Update(data);
        }

        public bool UpdateSAddOnFee(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
