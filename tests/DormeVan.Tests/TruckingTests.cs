/*
 * Tests the job rules that save a job and its balance rows together through Update2, and the
 * truck-source view that totals containers. Each test first stores IDConfig templates with
 * TestRows.Templates, so that the first job saved for branch SZ reads back as FTSZ001 or TJSZ001.
 * Results are read back through the rules' get and query methods rather than from the DataSets
 * passed in.
 */
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class TruckingTests : DatabaseTest
    {
        [Fact]
        public void FTJobIsSavedWithItsBalancesAndReadBackWithTheirAccounts()
        {
            TestRows.Templates("FTJobID", "FT^BRANCHID^^SEQ/()/3^");
            DataSet account = new AccountData().AddRow("Account", "AccountID", "A1", "BranchID", "SZ");
            new Account().Update(account);
            DataSet job = new FTJobData().AddRow("FTJob", "BranchID", "SZ", "Memo", "ft");
            DataSet balances = new FTJobBalanceData().AddRow("FTJobBalance", "AccountID", "A1", "Memo", "fee");
            balances.AddRow("FTJobBalance", "Memo", "fee2");
            // Update2 saves the job and both balances in one call: the balances get IDs 000001 and
            // 000002, carry the new job ID, and account A1 is read back beside them.
            Assert.True(new FTJob().Update2(ref job, ref balances));

            DataSet info = new FTJob().GetFTJobInfoByFTJobID("FTSZ001");
            Assert.Equal("ft", info.Tables["FTJob"].Rows[0]["Memo"]);
            Assert.Equal(new object[] { "000001", "000002" }, new[] { info.Tables["FTJobBalance"].Rows[0]["FTJobBalanceID"], info.Tables["FTJobBalance"].Rows[1]["FTJobBalanceID"] });
            Assert.Equal("FTSZ001", info.Tables["FTJobBalance"].Rows[1]["FTJobID"]);
            Assert.Equal("A1", info.Tables["Account"].Rows[0]["AccountID"]);
            // After a successful Update2 the caller's job DataSet has its changes accepted, so its
            // row is Unchanged.
            Assert.Equal(DataRowState.Unchanged, job.Tables["FTJob"].Rows[0].RowState);
        }

        [Fact]
        public void DisablingTJobDisablesItsBalancesAndHidesItFromQuery()
        {
            TestRows.Templates("TJobID", "TJ^BRANCHID^^SEQ/()/3^");
            DataSet job = new TJobData().AddRow("TJob", "BranchID", "SZ", "TJobStatusID", "Normal", "BLNo", "BL7");
            DataSet balances = new TJobBalanceData().AddRow("TJobBalance", "AccountID", "A1").AddRow("TJobBalance", "Memo", "dropped");
            Assert.True(new TJob().Update2(ref job, ref balances));
            DataRow balance = new TJobBalance().GetTJobBalanceByCondition("WHERE TJobID='TJSZ001'").Tables[0].Rows[0];
            Assert.Equal("Normal", balance["BalanceStatusID"]);
            Assert.Single(new TJob().QueryTJob("BL7", null).Tables["TJob"].Rows);

            // Disabling the job in the same Update2 that edits one balance and deletes the other
            // leaves one balance, read back as Disabled with no AccountID.
            job.Tables["TJob"].Rows[0]["TJobStatusID"] = "Disabled";
            balances.Tables["TJobBalance"].Rows[0]["Memo"] = "x";
            balances.Tables["TJobBalance"].Rows[1].Delete();
            Assert.True(new TJob().Update2(ref job, ref balances));
            Assert.Single(new TJobBalance().GetTJobBalanceByCondition("WHERE TJobID='TJSZ001'").Tables[0].Rows);
            balance = new TJobBalance().GetTJobBalanceByCondition("WHERE TJobID='TJSZ001'").Tables[0].Rows[0];
            Assert.Equal(new object[] { "Disabled", System.DBNull.Value }, new[] { balance["BalanceStatusID"], balance["AccountID"] });
            // A disabled job no longer shows up in QueryTJob.
            Assert.Empty(new TJob().QueryTJob("BL7", null).Tables["TJob"].Rows);
        }

        [Fact]
        public void TTruckSourceCountsCompletedAndLeftContainersOfItsLiveTJobs()
        {
            TestRows.Templates("TTruckSourceID", "TT^BRANCHID^^SEQ/()/3^", "TJobID", "TJ^BRANCHID^^SEQ/()/3^");
            TTruckSource rules = new TTruckSource();
            // Both this call and the next return TTSZ001, yet the source saved right after gets
            // TTSZ002.
            Assert.Equal("TTSZ001", rules.NewTTruckSourceID("SZ"));
            Assert.Equal("TTSZ001", rules.NextTTruckSourceID("SZ"));
            DataSet source = new TTruckSourceData().AddRow("TTruckSource", "BranchID", "SZ", "BLNo", "BL9", "Container20Number", 4, "Container40Number", 2);
            Assert.True(rules.Update(ref source));
            Assert.Equal("TTSZ002", source.Tables[0].Rows[0]["TTruckSourceID"]);
            DataSet jobs = new TJobData();
            // Four jobs point at the source and one of them is disabled; with 4 twenty-foot and 2
            // forty-foot containers ordered, the view reports 3 and 1 completed, and the leavings
            // equal 4−3=1 and 2−1=1, all as strings.
            foreach (string[] t in new[] { new[] { "TT0001", "Normal" }, new[] { "TT0003", "Normal" }, new[] { "TT0002", "Normal" }, new[] { "TT0001", "Disabled" } })
            {
                jobs.AddRow("TJob", "BranchID", "SZ", "TTruckSourceID", "TTSZ002", "TTransitTypeID", t[0], "TJobStatusID", t[1]);
            }
            Assert.True(new TJob().Update(jobs));

            DataRow row = rules.GetVTTruckSourceByCondition("WHERE BLNo='BL9'").Tables["VTTruckSource"].Rows[0];
            Assert.Equal(new object[] { "TTSZ002", 4, "3", "1", "1", "1" }, new[] { row["TTruckSourceID"], row["Container20Number"], row["20Completed"], row["40Completed"], row["20Leavings"], row["40Leavings"] });
        }
    }
}
