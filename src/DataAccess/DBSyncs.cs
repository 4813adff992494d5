/*
 * Provides data access not tied to one table: saving every table of a DataSet, filling a DataSet
 * from raw SQL or from a stored procedure given one @Condition argument, and running a non-query
 * command. Each of these opens its own connection.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.Common;

namespace DormeVan.DataAccess
{
    public class DBSyncs : DataAccessBase
    {
        public bool UpdateDs2DB(DataSet ds)
        {
            // Every table is saved inside one transaction, committed after the last table. If any
            // save throws, the exception propagates, the uncommitted transaction is rolled back on
            // disposal, and AcceptChanges is skipped, so rows keep their pending states.
            InTransaction(null, null, (tx, conn) =>
            {
                foreach (DataTable table in ds.Tables)
                {
                    UpdateTable(table, table.TableName, tx, conn);
                }
            });
            ds.AcceptChanges();
            return true;
        }

        public DataSet LoadDataSetBySQLCmd(string sqlCmd)
        {
            DataSet ds = new DataSet();
            using (SqlCommand command = new SqlCommand(sqlCmd))
            {
                Fill(ds, "Table", command);
            }
            return ds;
        }

        public DataSet LoadDataSetBySPCondition(string condition, string spName)
        {
            return LoadProcedure(spName, "@Condition", condition);
        }

        public int ExecSqlCommand(string sqlCmd)
        {
            using (SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString))
            using (SqlCommand command = new SqlCommand(sqlCmd, conn))
            {
                conn.Open();
                return command.ExecuteNonQuery();
            }
        }
    }
}
