/*
 * Checks MemoryDB, which loads lookup tables in one DataSet. The constructor saves one pack type,
 * one operator and one branch before each test. One test checks the full set and the fixed agent
 * subset. The other checks that GetMemoryDBEx2 compares a caller's ObjectVersion rows with the
 * stored ones and returns only the tables whose objects changed.
 */
using System.Data;
using System.Linq;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class MemoryDBTests : DatabaseTest
    {
        public MemoryDBTests()
        {
            CodeTableData packTypes = new CodeTableData();
            // Rows are added by column position. The second-to-last value in each Rows.Add is the
            // only one the tests read back.
            packTypes.Tables["CodeTable"].Rows.Add(null, null, "箱", "CTN");
            new CodeTable().Update("PackType", packTypes);
            OperatorData op = new OperatorData();
            op.Tables["Operator"].Rows.Add("alice", null, null, "SZ", null, null);
            new Operator().Update(op);
            BranchData branch = new BranchData();
            branch.Tables["Branch"].Rows.Add("SZ", null, null, null);
            new Branch().Update(branch);
        }

        [Fact]
        public void CacheHoldsEveryTableAndTheAgentsShare()
        {
            DataSet all = new MemoryDB().GetMemoryDB();
            // The full cache always has 132 tables, including empty ones such as Country.
            Assert.Equal(132, all.Tables.Count);
            Assert.Single(all.Tables["PackType"].Rows);
            Assert.Empty(all.Tables["Country"].Rows);
            Assert.Equal("alice", all.Tables["Operator"].Rows[0]["OperatorID"]);
            Assert.Single(all.Tables["Branch"].Rows);
            Assert.NotNull(all.Tables["JobCheckListDef"]);

            DataSet agent = new MemoryDB().GetMemoryDBEx("Agent");
            // The Agent subset is these 11 tables in this exact order.
            Assert.Equal(new[] { "PackType", "Port", "ContainerSize", "Role", "RoleDef", "OperatorRole", "Operator", "SecuObj", "SysParm", "Branch", "HelperCode" },
                new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 }.Select(i => agent.Tables[i].TableName));
            Assert.Equal(11, agent.Tables.Count);
        }

        [Fact]
        public void SecondLoadBringsOnlyObjectsWhoseVersionWentUp()
        {
            ObjectVersion versions = new ObjectVersion();
            ObjectVersionData data = new ObjectVersionData();
            foreach (string name in new[] { "CodeTable", "Operator", "Branch", "Role" })
                data.Tables["ObjectVersion"].Rows.Add(null, name, 1, null);
            versions.Update(data);
            MemoryDB cache = new MemoryDB();
            DataSet local = null;
            // With null local versions every table comes back, and local receives the four stored
            // version rows through ref.
            Assert.Equal(132, cache.GetMemoryDBEx2(null, ref local).Tables.Count);
            Assert.Equal(4, local.Tables["ObjectVersion"].Rows.Count);

            foreach (DataRow row in data.Tables["ObjectVersion"].Select("ObjectName IN ('Operator', 'Branch')"))
                row["ObjectVersion"] = 2;
            versions.Update(data);
            DataSet server = null;
            // Operator and Branch were raised to 2, so comparing against the old local versions
            // returns only those two tables. server receives the new versions.
            DataSet changed = cache.GetMemoryDBEx2(local, ref server);
            Assert.Equal(2, changed.Tables.Count);
            Assert.Equal("alice", changed.Tables["Operator"].Rows[0]["OperatorID"]);
            Assert.Equal("SZ", changed.Tables["Branch"].Rows[0]["BranchID"]);

            data.Tables["ObjectVersion"].Rows[0]["ObjectVersion"] = 2;
            versions.Update(data);
            // Raising CodeTable's version alone brings back 100 tables, so that one object covers
            // many cached tables.
            Assert.Equal(100, cache.GetMemoryDBEx2(server, ref local).Tables.Count);

            versions.Update(new ObjectVersionData().AddRow("ObjectVersion", "ObjectName", "Port", "ObjectVersion", 1));
            // Port has a version row that the caller's set lacks, and that alone makes it count as
            // changed.
            Assert.Equal("Port", Assert.Single(cache.GetMemoryDBEx2(local, ref server).Tables.Cast<DataTable>()).TableName);
        }
    }
}
