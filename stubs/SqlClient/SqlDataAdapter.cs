// Stand-in for SQL Server's SqlDataAdapter: fills and updates through the stand-in SqlCommand, and raises
// RowUpdating, which SqlCommandBuilder needs.
using System.Data.Common;

namespace System.Data.SqlClient
{
    public sealed class SqlDataAdapter : DbDataAdapter
    {
        public SqlDataAdapter(SqlCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public event EventHandler<RowUpdatingEventArgs> RowUpdating;

        protected override void OnRowUpdating(RowUpdatingEventArgs value)
        {
            EventHandler<RowUpdatingEventArgs> handler = RowUpdating;
            if (handler != null)
            {
                handler(this, value);
            }
        }
    }
}
