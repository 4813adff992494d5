/*
 * Holds the ADO.NET helpers shared by the data-access classes: null-safe parameters, filling a
 * DataSet over a connection opened per call, stored-procedure calls, and saving a table's pending
 * rows through SqlCommandBuilder commands inside a transaction. The generic subclass fixes one
 * table name and DataSet type T, and saves either in a caller's transaction or in one it opens.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using DormeVan.Common;

namespace DormeVan.DataAccess
{
    public abstract class DataAccessBase : IDisposable
    {
        protected static void AddParameter(SqlCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            // null is swapped for DBNull.Value, because ADO.NET treats a parameter whose Value is
            // null as not supplied rather than as SQL NULL.
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        protected static void Fill(DataSet data, string tableName, SqlCommand command)
        {
            using (SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString))
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                command.Connection = conn;
                conn.Open();
                adapter.Fill(data, tableName);
            }
        }

        protected static DataSet LoadProcedure(string spName, params object[] namesAndValues)
        {
            DataSet ds = new DataSet();
            using (SqlCommand command = new SqlCommand(spName))
            {
                command.CommandType = CommandType.StoredProcedure;
                // Arguments alternate name then value, so StatReports' four pairs are read at i =
                // 0, 2, 4 and 6. An odd count throws IndexOutOfRangeException.
                for (int i = 0; i < namesAndValues.Length; i += 2)
                    AddParameter(command, (string)namesAndValues[i], namesAndValues[i + 1]);
                Fill(ds, "Table", command);
            }
            return ds;
        }

        protected static void InTransaction(SqlTransaction tx, SqlConnection conn, Action<SqlTransaction, SqlConnection> work)
        {
            // A caller's transaction is joined and left for that caller to commit. Otherwise a new
            // one is committed only if work returns normally. An exception disposes it
            // uncommitted, which rolls it back.
            if (tx != null)
            {
                work(tx, conn);
                return;
            }
            using (SqlConnection ownConn = new SqlConnection(DormeVanConfiguration.ConnectionString))
            {
                ownConn.Open();
                using (SqlTransaction ownTx = ownConn.BeginTransaction())
                {
                    work(ownTx, ownConn);
                    ownTx.Commit();
                }
            }
        }

        protected static void UpdateTable(DataTable table, string tableName, SqlTransaction tx, SqlConnection conn)
        {
            using (SqlCommand select = new SqlCommand("SELECT * FROM " + tableName, conn, tx))
            using (SqlDataAdapter adapter = new SqlDataAdapter(select))
            using (SqlCommandBuilder builder = new SqlCommandBuilder(adapter))
            {
                // OverwriteChanges makes the generated UPDATE and DELETE match rows by primary key
                // only, so the table needs a primary key. An UPDATE or DELETE that hits no row
                // throws DBConcurrencyException.
                builder.ConflictOption = ConflictOption.OverwriteChanges;
                // Rows keep their Added, Modified or Deleted state after Update, so a rollback
                // leaves them pending. The callers here accept changes only after their own
                // transaction commits.
                adapter.AcceptChangesDuringUpdate = false;
                adapter.Update(table);
            }
        }

        public void Dispose()
        {
        }
    }

    public abstract class DataAccessBase<T> : DataAccessBase where T : DataSet, new()
    {
        private readonly string tableName;

        protected DataAccessBase(string tableName)
        {
            this.tableName = tableName;
        }

        protected T LoadByID(string idColumn, object id)
        {
            return Load("SELECT * FROM " + tableName + " WHERE " + idColumn + "=@ID", id);
        }

        protected T LoadByCondition(string condition)
        {
            // condition is appended as raw SQL after the table name, so it must be empty or start
            // with a clause such as WHERE or ORDER BY.
            return Load("SELECT * FROM " + tableName + " " + condition, null);
        }

        protected T Load(string sql, object id)
        {
            T data = new T();
            using (SqlCommand command = new SqlCommand(sql))
            {
                if (id != null)
                    AddParameter(command, "@ID", id);
                Fill(data, tableName, command);
            }
            return data;
        }

        protected bool Update(DataSet data)
        {
            return Update(data, null, null);
        }

        protected bool Update(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            // Only the table named tableName is saved. If data lacks that table nothing is
            // written, yet true is still returned, since failures surface as exceptions.
            DataTable table = data.Tables[tableName];
            if (table != null)
            {
                InTransaction(tx, conn, (t, c) => UpdateTable(table, tableName, t, c));
                if (tx == null)
                    table.AcceptChanges();
            }
            return true;
        }
    }
}
