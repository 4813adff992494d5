/*
 * Reads SRateLCL rows by SRateLCLID or a condition string and saves a DataSet without a caller
 * transaction, each call forwarded to the base bound to SRateLCL.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SRateLCLs : DataAccessBase<SRateLCLData>
    {
        public SRateLCLs() : base("SRateLCL")
        {
        }

        public SRateLCLData LoadSRateLCLBySRateLCLID(string id)
        {
            return LoadByID("SRateLCLID", id);
        }

        public SRateLCLData LoadSRateLCLByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSRateLCL(DataSet data)
        {
            return Update(data);
        }
    }
}
