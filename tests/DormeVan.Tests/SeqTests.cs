/*
 * Exercises the Seq counters in the test database. Each distinct combination of object name and up
 * to three extra parameters keeps its own counter, and an unused combination reads as 0.
 * GetNextValue increments and returns a counter. It can run inside a caller's transaction, so
 * rolling that transaction back undoes the increment. GetMultiNextValue increments every counter
 * that a condition matches in one call.
 */
using System.Data;
using System.Data.SqlClient;
using DormeVan.BusinessRules;
using DormeVan.Common;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class SeqTests : DatabaseTest
    {
        [Fact]
        public void CurValueStartsAtZeroAndNextValuesCountPerKey()
        {
            Seq seq = new Seq();
            Assert.Equal(0, seq.GetCurValue("JobID"));
            Assert.Equal(1, seq.GetNextValue("JobID"));
            Assert.Equal(2, seq.GetNextValue("JobID"));
            Assert.Equal(2, seq.GetCurValue("JobID"));
            // Adding parameters creates separate counters, so each of these starts at 1 regardless
            // of the plain JobID counter.
            Assert.Equal(1, seq.GetNextValue("JobID", "SH"));
            Assert.Equal(1, seq.GetNextValue("JobID", "SH", "2026"));
            Assert.Equal(1, seq.GetNextValue("JobID", "SH", "2026", "12"));
            Assert.Equal(2, seq.GetNextValue("JobID", "SH", "2026", "12"));
            Assert.Equal(2, seq.GetCurValue("JobID", "SH", "2026", "12"));
            // The three-parameter key stays at 1 even though the four-parameter key below it
            // reached 2.
            Assert.Equal(1, seq.GetCurValue("JobID", "SH", "2026"));
            Assert.Equal(0, seq.GetCurValue("JobID", "BJ"));
            // None of the parameterised calls touched the plain JobID counter, so it continues
            // from 2 to 3.
            Assert.Equal(3, seq.GetNextValue("JobID"));
        }

        [Fact]
        public void NextValueInRolledBackTransactionCountsNothing()
        {
            Seq seq = new Seq();
            seq.GetNextValue("FundID", "SH");
            using (SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString))
            {
                conn.Open();
                SqlTransaction tx = conn.BeginTransaction();
                // Inside the transaction the FundID/SH counter moves from 1 to 2, while the plain
                // FundID counter is separate and starts at 1.
                Assert.Equal(2, seq.GetNextValue("FundID", "SH", tx, conn));
                Assert.Equal(1, seq.GetNextValue("FundID", tx, conn));
                tx.Rollback();
            }
            // After the rollback both increments are gone, so the same values are handed out
            // again.
            Assert.Equal(2, seq.GetNextValue("FundID", "SH"));
            Assert.Equal(1, seq.GetNextValue("FundID"));
        }

        [Fact]
        public void MultiNextValueAddsOneToEachMatchingKey()
        {
            Seq seq = new Seq();
            seq.GetNextValue("DebitNo", "A");
            seq.GetNextValue("DebitNo", "B");
            seq.GetNextValue("DebitNo", "B");
            SeqData data;
            using (SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString))
            {
                conn.Open();
                SqlTransaction tx = conn.BeginTransaction();
                // The condition matches both DebitNo counters, with A at 1 and B at 2, ordered by
                // ObjectParm1; each goes up by one and the returned rows hold the new values.
                data = seq.GetMultiNextValue("WHERE ObjectID='DebitNo' ORDER BY ObjectParm1", tx, conn);
                tx.Commit();
            }
            Assert.Equal(2, data.Tables["Seq"].Rows[0]["CurrentValue"]);
            Assert.Equal(3, data.Tables["Seq"].Rows[1]["CurrentValue"]);
            // The commit made B's new value 3 permanent.
            Assert.Equal(3, seq.GetCurValue("DebitNo", "B"));
        }
    }
}
