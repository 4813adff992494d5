/*
 * Tests ID templates: NewID previews the next number without taking it, NextID takes it, and
 * sequences are kept separately for each set of scope values. It also checks that a NextID taken
 * inside a caller's transaction is undone by rollback, and that debit and credit numbers are built
 * from a job ID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DormeVan.BusinessRules;
using DormeVan.Common;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class IDConfigTests : DatabaseTest
    {
        /// <summary>
        /// Built once so it matches what the YEAR/2 and MONTH/2 tokens produce.
        /// </summary>
        private static readonly string YearMonth = DateTime.Now.ToString("yyMM");

        [Fact]
        public void NewPreviewsAndNextTakesPerScope()
        {
            Assert.True(TestRows.Templates("JobID", "^BRANCHID/2^^YEAR/2^^MONTH/2^^SEQ/(BRANCHID,YEAR)/4^", "Memo", "M^SEQ/()/3^"));
            IDConfig config = new IDConfig();
            Assert.Equal("SH" + YearMonth + "0001", config.NewID("JobID", "", "SH"));
            Assert.Equal("SH" + YearMonth + "0001", config.NextID("JobID", "", "SH"));
            Assert.Equal("SH" + YearMonth + "0002", config.NewID("JobID", "", "SH"));
            // BJ is a different scope value, so its sequence starts again at 0001.
            Assert.Equal("BJ" + YearMonth + "0001", config.NextID("JobID", "", "BJ"));
            Assert.Equal("M001", config.NextID("Memo", "", ""));
            Assert.Equal("M002", config.NewID("Memo", "", ""));
            // A key with no template gives an empty ID.
            Assert.Equal("", config.NewID("Unknown", "", ""));
            Assert.Single(config.QueryIDConfig("Mem", null).Tables["IDConfig"].Rows);
        }

        [Fact]
        public void NextInACallersTransactionIsGivenBackOnRollback()
        {
            Assert.True(TestRows.Templates("JobID", "^BRANCHID/2^^SEQ/(BRANCHID)/3^", "Memo", "M^SEQ/()/3^"));
            IDConfig config = new IDConfig();
            using (SqlConnection conn = new SqlConnection(DormeVanConfiguration.ConnectionString))
            {
                conn.Open();
                SqlTransaction tx = conn.BeginTransaction();
                Assert.Equal("SH001", config.NextID("JobID", "", "SH", tx, conn));
                Assert.Equal("M001", config.NextID("Memo", "", "", tx, conn));
                // Rolling back returns both numbers, so Memo hands out M001 again in the next
                // transaction, which commits it.
                tx.Rollback();
                tx = conn.BeginTransaction();
                Assert.Equal("M001", config.NextID("Memo", "", "", tx, conn));
                tx.Commit();
            }
            // SH001 was rolled back and is still free, while M001 was committed, so Memo moves on
            // to M002.
            Assert.Equal("SH001", config.NewID("JobID", "", "SH"));
            Assert.Equal("M002", config.NewID("Memo", "", ""));
        }

        [Fact]
        public void JobIDSeqAddsLettersAfterTheFirstAndJobYearComesFromTheJobID()
        {
            Assert.True(TestRows.Templates("JobID", "^BRANCHID/3^^YEAR/2^^SEQ/()/4^", "DebitNo", "^JOBIDSEQ^", "CreditNo", "C^JOBYEAR/2^^SEQ/(JOBYEAR)/3^"));
            Account account = new Account();
            // The first debit number for a job is the job ID itself.
            Assert.Equal("SH240007", account.NextDebitNO("SH", "SH240007"));
            AccountData accounts = new AccountData();
            accounts.AddRow("Account", "AccountID", "A1", "InvoiceTypeID", "DebitNo", "InvoiceNo", "SH240007");
            account.Update(accounts);
            // Once SH240007 is used as a debit number, the next one for that job adds the letter
            // A.
            Assert.Equal("SH240007A", account.NewDebitNO("SH", "SH240007"));
            // JOBYEAR is read from the job ID after its three branch letters, so SHA240007 gives
            // 24.
            Assert.Equal("C24001", account.NextCreditNO("SH", "SHA240007"));
            Assert.Equal("C24002", account.NewCreditNO("SH", "SHA241007"));
            // Year 25 is a new scope, so its sequence restarts at 001.
            Assert.Equal("C25001", account.NewCreditNO("SH", "SHA250001"));
        }
    }
}
