/*
 * Loads and saves CodeTable rows for one named code table, tagging new rows with that name before
 * saving.
 */
using System.Data;
using DormeVan.Common.Data;

namespace DormeVan.DataAccess
{
    public class CodeTables : DataAccessBase<CodeTableData>
    {
        public CodeTables() : base("CodeTable")
        {
        }

        public CodeTableData LoadCodeTableByTableName(string tableName)
        {
            return Load("SELECT * FROM CodeTable WHERE TableName=@ID", tableName);
        }

        public bool UpdateCodeTable(string tableName, DataSet data)
        {
            // Only Added rows get TableName stamped, so edited rows keep their own value; if data
            // lacks a CodeTable table, Tables returns null and the loop throws.
            foreach (DataRow row in data.Tables["CodeTable"].Rows)
            {
                if (row.RowState == DataRowState.Added)
                    row["TableName"] = tableName;
            }
            return Update(data);
        }
    }
}
