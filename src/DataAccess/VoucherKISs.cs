/*
 * Binds DataAccessBase to the name "VoucherKIS". Loads by a condition and saves a DataSet through
 * the base Update, with no ID lookup.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class VoucherKISs : DataAccessBase<VoucherKISData>
    {
        public VoucherKISs() : base("VoucherKIS")
        {
        }

        public VoucherKISData LoadVoucherKISByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateVoucherKIS(DataSet data)
        {
            return Update(data);
        }
    }
}
