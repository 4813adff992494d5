/*
 * Forwards ReadFlag lookups and saves to the generic base, keyed on the ReadFlagID column; this
 * class has no save overload that takes a caller transaction.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class ReadFlags : DataAccessBase<ReadFlagData>
    {
        public ReadFlags() : base("ReadFlag")
        {
        }

        public ReadFlagData LoadReadFlagByReadFlagID(string id)
        {
            return LoadByID("ReadFlagID", id);
        }

        public ReadFlagData LoadReadFlagByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateReadFlag(DataSet data)
        {
            return Update(data);
        }
    }
}
