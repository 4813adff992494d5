/*
 * Tests the CJob rule: ID generation from a template, saving a job with its goods, balance infos,
 * logs and join pages, searching, and batching job fees into accounts. TestRows.Templates sets the
 * template used to generate job IDs. DBSync.UpdateDs2DB writes rows straight to the database to
 * set up coagents and branches. A CJob save is one unit: its parts take the job's new ID, and a
 * failing part rolls everything back and throws.
 */
using System;
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class CJobTests : DatabaseTest
    {
        [Fact]
        public void CJobsGetIDsSaveWithTheirPartsAndAreFound()
        {
            // With this template and branch SZ, the generated job IDs are expected to read
            // SZCJ001, SZCJ002 and so on.
            TestRows.Templates("CJobID", "^BRANCHID^CJ^SEQ/()/3^");
            new DBSync().UpdateDs2DB(new CoagentData().AddRow("Coagent", "CoagentID", "C1", "CoagentNameEN", "Acme Ltd"));
            CJob rules = new CJob();
            Assert.Equal("SZCJ001", rules.NewCJobID("SZ"));
            // Both calls return SZCJ001, yet the job saved below is SZCJ002, so the sequence has
            // moved on by one before the save.
            Assert.Equal("SZCJ001", rules.NextCJobID("SZ"));

            // CustomerID C1 points to Acme Ltd, which lets QueryCJob find this job by customer
            // name below.
            DataSet job = new CJobData().AddRow("CJob", "BranchID", "SZ", "CJobStatusID", "Normal", "SO", "SO-5", "CustomerID", "C1");
            DataSet goods = new CJobGoodsData().AddRow("CJobGoods", "ContainerNum", "TGHU1", "ContainerSizeID", "20'");
            goods.AddRow("CJobGoods", "ContainerNum", "TGHU2", "ContainerSizeID", "40HQ");
            DataSet infos = new CJobBalanceInfoData().AddRow("CJobBalanceInfo", "BalanceDirectionID", "Income", "Amount", 80m, "FeeTypeID", "CUS");
            DataSet logs = new CJobLogData().AddRow("CJobLog", "Memo", "Declared");
            Assert.True(rules.Update(ref job, ref goods, ref infos, ref logs));
            // The returned set holds the job and its related tables, five in all, with the new ID
            // copied into the parts.
            DataSet info = rules.GetCJobInfoByCJobID("SZCJ002");
            Assert.Equal(5, info.Tables.Count);
            Assert.Equal("SO-5", info.Row("CJob")["SO"]);
            Assert.Equal(new object[] { "CUS", 80m, "SZCJ002" }, new[] { info.Row("CJobBalanceInfo")["FeeTypeID"], info.Row("CJobBalanceInfo")["Amount"], info.Row("CJobLog")["CJobID"] });
            // Volume counts containers per size, here one 20' and one 40HQ, with each entry
            // followed by a space. Container info pairs each number with its size in the same way.
            Assert.Equal("1X20' 1X40HQ ", CJob.CJobGoodsToVolume(info));
            Assert.Equal("TGHU1/20' TGHU2/40HQ ", CJob.CJobGoodsToContainerInfo(info));

            job.Row("CJob")["CJobStatusID"] = "Disabled";
            // The set from GetCJobInfoByCJobID is edited and passed as the balance infos, so its
            // loaded balance row is saved as a change.
            info.Row("CJobBalanceInfo")["Amount"] = 90m;
            DataSet pages = new CJobJoinPageData().AddRow("CJobJoinPage", "Memo", "p1");
            // Goods and logs are passed empty, so this save adds none of them.
            goods = new CJobGoodsData();
            logs = new CJobLogData();
            Assert.True(rules.Update(ref job, ref goods, ref info, ref logs, ref pages));
            DataRow balance = new CJobBalance().GetCJobBalanceByCondition("WHERE CJobID='SZCJ002'").Row("CJobBalance");
            // The CJobBalance row reflects the edited amount, the job's Disabled status and the
            // fee type from the balance info.
            Assert.Equal(new object[] { 90m, "Disabled", "CUS" }, new[] { balance["Amount"], balance["BalanceStatusID"], balance["CFeeTypeID"] });
            Assert.Equal("SZCJ002", new CJobJoinPage().GetCJobJoinPageByCondition("").Row("CJobJoinPage")["CJobID"]);

            Assert.Single(rules.QueryCJob("SO-5", null).Tables["CJob"].Rows);
            Assert.Single(rules.QueryCJob("Acme", "BranchID='SZ'").Tables["CJob"].Rows);
            // Searches reach the SO number, the customer's name and container numbers, and the
            // second argument filters by branch.
            Assert.Single(rules.QueryCJob("TGHU2", null).Tables["CJob"].Rows);
        }

        [Fact]
        public void CJobUpdateWhosePartFailsSavesNothing()
        {
            TestRows.Templates("CJobID", "CJ^SEQ/()/3^");
            DataSet job = new CJobData().AddRow("CJob", "BranchID", "SZ");
            // A log row that is accepted and then deleted makes the save send a delete for an ID
            // that was never stored, and that delete fails.
            DataSet logs = new CJobLogData().AddRow("CJobLog", "CJobLogID", "gone");
            logs.AcceptChanges();
            logs.Tables[0].Rows[0].Delete();
            DataSet goods = new CJobGoodsData().AddRow("CJobGoods", "ContainerNum", "TGHU1");
            DataSet infos = new CJobBalanceInfoData().AddRow("CJobBalanceInfo", "Amount", 5m);
            DataSet pages = new CJobJoinPageData();
            // Both overloads throw DBConcurrencyException rather than returning false.
            Assert.Throws<DBConcurrencyException>(() => new CJob().Update(ref job, ref goods, ref infos, ref logs));
            Assert.Throws<DBConcurrencyException>(() => new CJob().Update(ref job, ref goods, ref infos, ref logs, ref pages));
            // After the rollback the caller's rows keep their Added state, so the same sets could
            // be saved again.
            Assert.Equal(DataRowState.Added, infos.Tables["CJobBalanceInfo"].Rows[0].RowState);
            // The job and goods, saved in the same unit as the failing log, are not stored.
            Assert.Empty(new CJob().GetCJobByCondition("").Tables["CJob"].Rows);
            Assert.Empty(new CJobGoods().GetCJobGoodsByCondition("").Tables["CJobGoods"].Rows);
        }

        [Fact]
        public void CJobFeesAreBatchedIntoAccountsPerCoagentAndBranch()
        {
            // Branch SZ accounts under HQ, which the new accounts take as their AccountBranchID.
            new DBSync().UpdateDs2DB(new BranchData().AddRow("Branch", "BranchID", "SZ", "AccountBranchID", "HQ"));
            new CJob().Update(new CJobData().AddRow("CJob", "CJobID", "X", "BranchID", "SZ").AddRow("CJob", "CJobID", "Y", "BranchID", "GZ"));
            CJobBalance rules = new CJobBalance();
            DataSet fees = new CJobBalanceData();
            // All four fees carry BranchID SZ, but fee 4 belongs to job Y of branch GZ.
            foreach (object[] f in new[] { new object[] { "1", "X", "C1", "Income", 100m }, new object[] { "2", "X", "C1", "Payout", 130m }, new object[] { "3", "X", "C2", "Income", 40m }, new object[] { "4", "Y", "C1", "Income", 7m } })
                fees.AddRow("CJobBalance", "CJobBalanceID", f[0], "CJobID", f[1], "CoagentID", f[2], "BranchID", "SZ", "BalanceDirectionID", f[3], "Amount", f[4]);
            Assert.True(rules.Update(fees));

            DataSet batch = rules.GetVCCoagentAccountByCondition("WHERE BranchID='SZ'");
            DataRow c1 = batch.Tables["VCCoagentAccount"].Select("CoagentID='C1'")[0];
            // Two coagents give two rows. For C1, the payout of 130 less the income of 100 leaves
            // a payout of 30. Fee 4's 7 is left out, since including it would give 23, so the
            // branch filter follows the job's branch.
            Assert.Equal(new object[] { 2, "Payout", 30m }, new[] { batch.Tables[0].Rows.Count, c1["BalanceDirectionID"], c1["Amount"] });
            // Saving the batch makes one account per coagent row, with C1 first as A000001.
            Assert.True(rules.SaveCAccountNewBatch("WHERE BranchID='SZ'", batch, "May", "op"));
            DataRow a1 = new Account().GetAccountByCondition("WHERE AccountID='A000001'").Row("Account");
            Assert.Equal(new object[] { "C1", "Payout", 30m, "HQ" }, new[] { a1["CoagentID"], a1["BalanceDirectionID"], a1["AccountAmount"], a1["AccountBranchID"] });

            DataSet account = new Account().GetAccountByAccountID("A000001");
            // Setting the account to Settle and saving marks the balance infos tied to it as
            // settled.
            account.Row("Account")["AccountStatusID"] = "Settle";
            new Account().Update(account);
            DataTable infos = rules.GetCJobBalanceInfoByCondition("WHERE CJobID='X' ORDER BY CJobBalanceID").Tables["CJobBalanceInfo"];
            // Ordered by fee ID, the second info is the C1 payout on A000001, now settled. The
            // third is C2's income on A000002, still unsettled.
            Assert.Equal(new object[] { "A000001", true, "A000002", false }, new[] { infos.Rows[1]["AccountID"], infos.Rows[1]["IsSettled"], infos.Rows[2]["AccountID"], infos.Rows[2]["IsSettled"] });
            // Job Y's fee was outside the SZ batch, so it has no account.
            Assert.Equal(DBNull.Value, rules.GetCJobBalanceInfoByCJobID("Y").Tables[0].Rows[0]["AccountID"]);
        }
    }
}
