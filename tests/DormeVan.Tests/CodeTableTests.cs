/*
 * Checks that CodeTable saves code rows under a table name, gives each new row an ID from one
 * sequence shared by all table names, and returns only that name's rows when read by table name.
 */
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class CodeTableTests : DatabaseTest
    {
        [Fact]
        public void UpdateGivesIDsAndGetReturnsOnlyThatCodeTable()
        {
            CodeTable codeTable = new CodeTable();
            CodeTableData packTypes = new CodeTableData();
            // Rows.Add fills columns by position: ID and the second column are left null, the
            // fourth column is DefEN, and Update is expected to set the ID.
            packTypes.Tables["CodeTable"].Rows.Add(null, null, "箱", "CTN");
            Assert.True(codeTable.Update("PackType", packTypes));
            DataSet countries = new CodeTableData();
            countries.Tables["CodeTable"].Rows.Add(null, null, "中国", "China");
            codeTable.Update("Country", ref countries);

            DataTable rows = codeTable.GetCodeTableByTableName("PackType").Tables["CodeTable"];
            Assert.Single(rows.Rows);
            Assert.Equal("CT000001", rows.Rows[0]["ID"]);
            Assert.Equal("CTN", rows.Rows[0]["DefEN"]);
            // Country was saved second, so it takes the next number of the same sequence,
            // CT000002, not a fresh CT000001.
            Assert.Equal("CT000002", codeTable.GetCodeTableByTableName("Country").Tables["CodeTable"].Rows[0]["ID"]);
        }
    }
}
