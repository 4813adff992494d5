/*
 * Typed access to the Stack table: lookup by StackID, lookup by condition, and a standalone
 * DataSet save, each forwarded to the base.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class Stacks : DataAccessBase<StackData>
    {
        public Stacks() : base("Stack")
        {
        }

        public StackData LoadStackByStackID(string id)
        {
            return LoadByID("StackID", id);
        }

        public StackData LoadStackByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateStack(DataSet data)
        {
            return Update(data);
        }
    }
}
