/*
 * Thin DataAccessBase wrapper for ContainerSize: lookup by ContainerSizeID, a condition query, and
 * a plain update.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class ContainerSizes : DataAccessBase<ContainerSizeData>
    {
        public ContainerSizes() : base("ContainerSize")
        {
        }

        public ContainerSizeData LoadContainerSizeByContainerSizeID(string id)
        {
            return LoadByID("ContainerSizeID", id);
        }

        public ContainerSizeData LoadContainerSizeByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        /// <summary>
        /// Returns the base Update result; no transactional overload exists for this table here.
        /// </summary>
        public bool UpdateContainerSize(DataSet data)
        {
            return Update(data);
        }
    }
}
