// Stand-in for SQL Server's SqlCommand: runs on SQLite. T-SQL's DATEADD unit is passed on as text, and a
// stored procedure runs the SQL text stored for its name in the SqlProcedure table, each @parameter
// replaced by its value as text, as SQL Server runs a procedure built on dynamic SQL.
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public sealed class SqlCommand : DbCommand
    {
        private static readonly Regex DateAddUnit = new Regex(@"DATEADD\s*\(\s*(\w+)\s*,", RegexOptions.IgnoreCase);

        private readonly SqliteCommand inner = new SqliteCommand();
        private SqlConnection connection;
        private SqlTransaction transaction;

        public SqlCommand(string commandText) : this(commandText, null)
        {
        }

        public SqlCommand(string commandText, SqlConnection connection) : this(commandText, connection, null)
        {
        }

        public SqlCommand(string commandText, SqlConnection connection, SqlTransaction transaction)
        {
            CommandText = commandText;
            Connection = connection;
            Transaction = transaction;
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout
        {
            get { return inner.CommandTimeout; }
            set { inner.CommandTimeout = value; }
        }

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override UpdateRowSource UpdatedRowSource
        {
            get { return inner.UpdatedRowSource; }
            set { inner.UpdatedRowSource = value; }
        }

        public new SqlConnection Connection
        {
            get { return connection; }
            set
            {
                connection = value;
                inner.Connection = value == null ? null : value.Inner;
            }
        }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (SqlConnection)value; }
        }

        public new SqlTransaction Transaction
        {
            get { return transaction; }
            set
            {
                transaction = value;
                inner.Transaction = value == null ? null : value.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get { return Transaction; }
            set { Transaction = (SqlTransaction)value; }
        }

        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }

        public override bool DesignTimeVisible { get; set; }

        public override void Cancel()
        {
            inner.Cancel();
        }

        /// <summary>
        /// This does nothing here, whereas SqlClient's Prepare creates a prepared version of the
        /// command on the server.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return inner.CreateParameter();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SqliteCommand command = ToSqlite();
            return command.ExecuteReader(behavior);
        }

        public override int ExecuteNonQuery()
        {
            return ToSqlite().ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return ToSqlite().ExecuteScalar();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                inner.Dispose();
            }
            base.Dispose(disposing);
        }

        private SqliteCommand ToSqlite()
        {
            if (CommandType != CommandType.StoredProcedure)
            {
                inner.CommandText = DateAddUnit.Replace(CommandText ?? string.Empty, "DATEADD('$1',");
                return inner;
            }
            SqliteCommand lookup = new SqliteCommand("SELECT ProcedureText FROM SqlProcedure WHERE ProcedureName=@Name", inner.Connection, inner.Transaction);
            lookup.Parameters.AddWithValue("@Name", CommandText);
            string text = lookup.ExecuteScalar() as string;
            if (text == null)
            {
                // This raises SqliteException with number 2812, where SqlClient raises
                // SqlException, so code that catches only SqlException misses it.
                throw new SqliteException("Could not find stored procedure '" + CommandText + "'.", 2812);
            }
            foreach (SqliteParameter parameter in inner.Parameters.Cast<SqliteParameter>().OrderByDescending(p => p.ParameterName.Length))
            {
                string name = parameter.ParameterName.StartsWith("@") ? parameter.ParameterName : "@" + parameter.ParameterName;
                // Values are written into the SQL text as invariant-culture strings, while
                // SqlClient sends typed parameters. The longest names are replaced first so that
                // @ID cannot overwrite the start of @IDX.
                text = text.Replace(name, Convert.ToString(parameter.Value, Globalization.CultureInfo.InvariantCulture));
            }
            lookup.CommandText = DateAddUnit.Replace(text, "DATEADD('$1',");
            lookup.Parameters.Clear();
            return lookup;
        }
    }
}
