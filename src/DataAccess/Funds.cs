/*
 * Load and update access to Fund records, each method a single call into DataAccessBase; updates
 * can run alone or with a transaction and connection the caller passes in.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class Funds : DataAccessBase<FundData>
    {
        public Funds() : base("Fund")
        {
        }

        public FundData LoadFundByFundID(string id)
        {
            // Key name is "FundID".
            return LoadByID("FundID", id);
        }

        public FundData LoadFundByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateFund(DataSet data)
        {
            return Update(data);
        }

        public bool UpdateFund(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return Update(data, tx, conn);
        }
    }
}
