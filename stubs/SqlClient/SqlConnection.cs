// Stand-in for SQL Server's SqlConnection: a connection to a SQLite database ("Data Source=path.db"),
// with the T-SQL functions the project sends (getdate, DATEADD) registered on open. Transactions are
// deferred: as on SQL Server, they lock the database on their first use, not when they begin.
using System.Data.Common;
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : DbConnection
    {
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss.FFFFFFF";

        internal SqliteConnection Inner { get; }

        public SqlConnection(string connectionString)
        {
            Inner = new SqliteConnection(connectionString);
        }

        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set { Inner.ConnectionString = value; }
        }

        public override string Database { get { return Inner.Database; } }

        public override string DataSource { get { return Inner.DataSource; } }

        public override string ServerVersion { get { return Inner.ServerVersion; } }

        public override ConnectionState State { get { return Inner.State; } }

        public override void ChangeDatabase(string databaseName)
        {
            Inner.ChangeDatabase(databaseName);
        }

        public override void Open()
        {
            Inner.Open();
            Inner.CreateFunction("getdate", () => DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture), false);
            Inner.CreateFunction<string, double, string, string>("DATEADD", DateAdd, true);
        }

        public override void Close()
        {
            Inner.Close();
        }

        public new SqlTransaction BeginTransaction()
        {
            return (SqlTransaction)BeginDbTransaction(IsolationLevel.Unspecified);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlTransaction(this, Inner.BeginTransaction(isolationLevel, true));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlCommand(null, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Inner.Dispose();
            }
            base.Dispose(disposing);
        }

        private static string DateAdd(string unit, double number, string date)
        {
            if (date == null)
            {
                return null;
            }
            DateTime value = DateTime.Parse(date, CultureInfo.InvariantCulture);
            switch (unit.ToLowerInvariant())
            {
                case "year": value = value.AddYears((int)number); break;
                case "month": value = value.AddMonths((int)number); break;
                // These units keep a fractional number, while SQL Server truncates it:
                // DATEADD(day, 1.5, d) adds 36 hours here but 24 hours there.
                case "day": value = value.AddDays(number); break;
                case "hour": value = value.AddHours(number); break;
                case "minute": value = value.AddMinutes(number); break;
                case "second": value = value.AddSeconds(number); break;
                // Only these six full unit names work here. SQL Server also accepts abbreviations
                // such as dd and units such as week, which throw in this stub.
                default: throw new ArgumentException("DATEADD unit not supported: " + unit);
            }
            return value.ToString(DateFormat, CultureInfo.InvariantCulture);
        }
    }
}
