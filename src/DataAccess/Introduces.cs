/*
 * Data-access wrapper for Introduce records; each method is one call into DataAccessBase, to which
 * the constructor passes "Introduce".
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class Introduces : DataAccessBase<IntroduceData>
    {
        public Introduces() : base("Introduce")
        {
        }

        public IntroduceData LoadIntroduceByIntroduceID(string id)
        {
            // ID lookups name the key "IntroduceID".
            return LoadByID("IntroduceID", id);
        }

        public IntroduceData LoadIntroduceByCondition(string condition)
        {
            // The condition is forwarded unchanged.
            return LoadByCondition(condition);
        }

        public bool UpdateIntroduce(DataSet data)
        {
            return Update(data);
        }
    }
}
