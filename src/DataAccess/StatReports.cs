/*
 * Runs a named stored procedure with four text parameters, @Condition1, @Condition2,
 * @ColumnCondition and @Mode, and returns its result in a DataSet.
 */
using System.Data;

namespace DormeVan.DataAccess
{
    public class StatReports : DataAccessBase
    {
        public DataSet LoadStatReport(string spName, string condition1, string condition2, string columnCondition, string mode)
        {
            return LoadProcedure(spName, "@Condition1", condition1, "@Condition2", condition2, "@ColumnCondition", columnCondition, "@Mode", mode);
        }
    }
}
