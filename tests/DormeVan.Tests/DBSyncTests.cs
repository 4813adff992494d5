/*
 * Checks the generic DBSync calls: writing a whole DataSet, running an UPDATE that reports one
 * affected row, reading by raw SQL, and reading through a stored procedure given a WHERE
 * condition.
 */
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class DBSyncTests : DatabaseTest
    {
        [Fact]
        public void SyncWritesSetsRunsCommandsAndProcedures()
        {
            DBSync sync = new DBSync();
            StackData stacks = new StackData();
            // Columns are filled by position: StackID first, then Memo.
            stacks.Tables["Stack"].Rows.Add("S1", "Yard A");
            stacks.Tables["Stack"].Rows.Add("S2", "Yard B");
            Assert.True(sync.UpdateDs2DB(stacks));

            Assert.Equal(1, sync.ExecSqlCommand("UPDATE Stack SET Memo='Yard C' WHERE StackID='S2'"));
            DataSet bySql = sync.GetDataSetBySQLCmd("SELECT Memo FROM Stack ORDER BY StackID");
            Assert.Equal("Yard C", bySql.Tables[0].Rows[1]["Memo"]);
            DataSet byProcedure = sync.GetDataSetBySPCondition("WHERE StackID='S1'", "GetStackByCondition");
            Assert.Equal("Yard A", byProcedure.Tables[0].Rows[0]["Memo"]);
        }
    }
}
