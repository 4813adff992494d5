/*
 * Wraps the base for the SysParm table and adds a query for the database server's current time.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class SysParms : DataAccessBase<SysParmData>
    {
        public SysParms() : base("SysParm")
        {
        }

        public SysParmData LoadSysParmBySysParmID(string id)
        {
            return LoadByID("SysParmID", id);
        }

        public SysParmData LoadSysParmByCondition(string condition)
        {
            return LoadByCondition(condition);
        }

        public bool UpdateSysParm(DataSet data)
        {
            return Update(data);
        }

        /// <summary>
        /// Uses its own connection from the configured connection string, outside any caller
        /// transaction, and returns the server clock's value as a raw scalar object.
        /// </summary>
        public object GetSysDateTime()
        {
            using (SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString))
            using (SqlCommand command = new SqlCommand("SELECT getdate()", conn))
            {
                conn.Open();
                return command.ExecuteScalar();
            }
        }
    }
}
