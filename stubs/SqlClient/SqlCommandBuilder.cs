// Stand-in for SQL Server's SqlCommandBuilder: builds INSERT, UPDATE and DELETE commands for a
// SqlDataAdapter from its SELECT, keys from the table's primary key, for SQLite.
using System.Data.Common;

namespace System.Data.SqlClient
{
    public sealed class SqlCommandBuilder : DbCommandBuilder
    {
        private EventHandler<RowUpdatingEventArgs> rowUpdating;

        public SqlCommandBuilder(SqlDataAdapter adapter)
        {
            QuotePrefix = "[";
            QuoteSuffix = "]";
            DataAdapter = adapter;
        }

        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
        {
            // Parameters get no type or size from the column schema here, whereas SqlClient's
            // builder sets their SqlDbType, precision and scale from it.
            parameter.ResetDbType();
            parameter.Size = -1;
        }

        protected override string GetParameterName(int parameterOrdinal)
        {
            return "@p" + parameterOrdinal;
        }

        protected override string GetParameterName(string parameterName)
        {
            return "@" + parameterName;
        }

        protected override string GetParameterPlaceholder(int parameterOrdinal)
        {
            return "@p" + parameterOrdinal;
        }

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            SqlDataAdapter sqlAdapter = (SqlDataAdapter)adapter;
            if (rowUpdating == null)
            {
                rowUpdating = (sender, e) => RowUpdatingHandler(e);
                sqlAdapter.RowUpdating += rowUpdating;
            }
            else
            {
                sqlAdapter.RowUpdating -= rowUpdating;
                rowUpdating = null;
            }
        }
    }
}
