/*
 * Checks that Stack.Update assigns S-prefixed IDs to new stacks in row order, and that lookup by
 * ID, by condition and by query text finds them.
 */
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class StackTests : DatabaseTest
    {
        [Fact]
        public void UpdateGivesNewStacksIDsThatGetAndQueryFind()
        {
            Stack stack = new Stack();
            StackData data = new StackData();
            data.Tables["Stack"].Rows.Add(null, "Yard A");
            data.Tables["Stack"].Rows.Add(null, "Yard B");
            Assert.True(stack.Update(data));

            Assert.Equal("Yard A", stack.GetStackByStackID("S00001").Tables["Stack"].Rows[0]["Memo"]);
            Assert.Equal("S00002", stack.GetStackByCondition("WHERE Memo='Yard B'").Tables["Stack"].Rows[0]["StackID"]);
            Assert.Equal(2, stack.QueryStack("Yard", null).Tables["Stack"].Rows.Count);
            Assert.Single(stack.QueryStack("S00002", "Memo='Yard B'").Tables["Stack"].Rows);
            // Search text containing quotes and OR is expected to match nothing rather than every
            // stack.
            Assert.Empty(stack.QueryStack("' OR '1'='1", null).Tables["Stack"].Rows);
        }
    }
}
