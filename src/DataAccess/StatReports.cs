using System.Data;
using System.Data.SqlClient;

namespace DormeVan.DataAccess
{
    public class StatReports : DataAccessBase
    {
        public DataSet LoadStatReport(string spName, string condition1, string condition2, string columnCondition, string mode)
        {
            DataSet ds = new DataSet();
            using (SqlCommand command = new SqlCommand(spName))
            {
                command.CommandType = CommandType.StoredProcedure;
                AddParameter(command, "@Condition1", condition1);
                AddParameter(command, "@Condition2", condition2);
                AddParameter(command, "@ColumnCondition", columnCondition);
                AddParameter(command, "@Mode", mode);
                Fill(ds, "Table", command);
            }
            return ds;
        }
    }
}
