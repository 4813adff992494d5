/*
 * Loads Port rows by PortID or by a condition string and saves a DataSet through the base; it
 * offers no transactional save.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class Ports : DataAccessBase<PortData>
    {
        public Ports() : base("Port")
        {
        }

        public PortData LoadPortByPortID(string id)
        {
            return LoadByID("PortID", id);
        }

        public PortData LoadPortByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdatePort(DataSet data)
        {
            return Update(data);
        }
    }
}
