/*
 * Tests job part rules: logs, goods with their volume and container summaries, customs, document
 * tracks, co-principals, fee confirmations and agent accounts. Each Update gives new rows IDs in
 * that rule's own format, and Get by ID, Get by condition and Query read them back. The customs
 * and agent-account tests save a parent with child rows in one call and check that a bad child row
 * leaves the parent unsaved. Customs reports this by returning false, and agent accounts by
 * throwing DBConcurrencyException.
 */
using System;
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class JobPartTests : DatabaseTest
    {
        [Fact]
        public void JobLogsGetIDsAndAreFound()
        {
            JobLog log = new JobLog();
            JobLogData data = new JobLogData();
            data.AddRow("JobLog", "JobID", "J1", "IsPublic", true, "OperateTime", new DateTime(2026, 1, 2), "Memo", "Booked");
            // The two logs differ in IsPublic, which the condition below filters on.
            data.AddRow("JobLog", "JobID", "J1", "IsPublic", false, "Memo", "Sailed");
            Assert.True(log.Update(data));
            Assert.Equal("Booked", log.GetJobLogByJobLogID("JL0000001").Row("JobLog")["Memo"]);
            Assert.Equal(new DateTime(2026, 1, 2), log.GetJobLogByCondition("WHERE JobID='J1' AND ISPUBLIC=1").Row("JobLog")["OperateTime"]);
            // Query matches the fragment Sail in the second log's Memo, limited to job J1.
            Assert.Equal("JL0000002", log.QueryJobLog("Sail", "JobID='J1'").Row("JobLog")["JobLogID"]);
        }

        [Fact]
        public void GoodsAreSavedAndFullContainersMakeVolumeAndContainerInfo()
        {
            JobGoods goods = new JobGoods();
            JobGoodsData data = new JobGoodsData();
            foreach (string size in new[] { "20'", "40HQ", "20'" })
                data.AddRow("JobGoods", "JobGoodsID", goods.NextJobGoodsID(), "JobID", "J1", "ContainerSizeID", size, "ContainerNumber", "C" + data.Tables["JobGoods"].Rows.Count);
            Assert.True(goods.Update(data));
            Assert.Equal("40HQ", goods.GetJobGoodsByJobGoodsID("JG00002").Row("JobGoods")["ContainerSizeID"]);
            JobGoodsData saved = goods.GetJobGoodsByCondition("WHERE JobID='J1' ORDER BY JobGoodsID");
            // Volume counts full containers per size, two 20' and one 40HQ, and ends each entry
            // with a space.
            Assert.Equal("2X20' 1X40HQ ", goods.JobGoodsToVolume(saved));
            // Container info lists number/size for each row in JobGoodsID order, and ends each
            // entry with a space.
            Assert.Equal("C0/20' C1/40HQ C2/20' ", goods.JobGoodsToContainerInfo(saved));
        }

        [Fact]
        public void LooseCargoVolumeCountsPiecesByPackTypeWithWeightAndMeasurement()
        {
            CodeTableData packTypes = new CodeTableData();
            packTypes.AddRow("CodeTable", "DefCN", "CTNS");
            // In the fresh database this pack type gets code CT000001, and its DefCN text CTNS
            // appears in the volume string.
            new CodeTable().Update("PackType", packTypes);
            JobGoods goods = new JobGoods();
            JobGoodsData data = new JobGoodsData();
            data.AddRow("JobGoods", "JobGoodsID", "G1", "JobID", "J2", "PackTypeID", "CT000001", "Piece", 3m, "GrossWeight", 100.5m, "Measurement", 1.25m);
            data.AddRow("JobGoods", "JobGoodsID", "G2", "JobID", "J2", "PackTypeID", "CT000001", "Piece", 2m, "GrossWeight", 20m, "Measurement", 0.75m);
            goods.Update(data);
            // Loose cargo sums pieces, weight and measurement: 3 + 2 = 5 pieces, 100.5 + 20 =
            // 120.5 KGS and 1.25 + 0.75 = 2.00 CBM.
            Assert.Equal("5CTNS/120.5KGS/2.00CBM", goods.JobGoodsToVolume(goods.GetJobGoodsByCondition("WHERE JobID='J2'")));
        }

        [Fact]
        public void CustomsAloneAndWithLogsInOneTransaction()
        {
            JobCustoms customs = new JobCustoms();
            DataSet data = new JobCustomsData();
            data.AddRow("JobCustoms", "JobID", "J1", "Memo", "Declared");
            Assert.True(customs.Update(ref data));
            Assert.Equal("Declared", customs.GetJobCustomsByJobCustomsID("000001").Row("JobCustoms")["Memo"]);

            DataSet more = new JobCustomsData();
            more.AddRow("JobCustoms", "JobID", "J2", "Memo", "Inspected");
            DataSet logs = new JobLogData();
            logs.AddRow("JobLog", "Memo", "Customs inspection");
            // The log row has no JobID, and saving it with the customs row gives it the customs
            // row's JobID, J2.
            Assert.True(customs.Update(ref more, ref logs));
            Assert.Equal("J2", new JobLog().GetJobLogByJobLogID("JL0000001").Row("JobLog")["JobID"]);
            Assert.Equal("000002", customs.QueryJobCustoms("Insp", "JobID='J2'").Row("JobCustoms")["JobCustomsID"]);

            DataSet failing = new JobCustomsData();
            failing.AddRow("JobCustoms", "JobID", "J3");
            DataSet missingLog = new JobLogData();
            missingLog.AddRow("JobLog", "JobLogID", "JLX", "JobID", "J3");
            missingLog.AcceptChanges();
            missingLog.Row("JobLog")["Memo"] = "changed";
            // The log row claims to be saved as JLX but is not in the database, so its update
            // fails and Update returns false.
            Assert.False(customs.Update(ref failing, ref missingLog));
            // The customs row for J3 is not kept when the log save fails.
            Assert.Empty(customs.GetJobCustomsByCondition("WHERE JobID='J3'").Tables["JobCustoms"].Rows);
        }

        [Fact]
        public void DocTracksCoPrincipalsAndFeeConfirmsGetIDsAndAreFound()
        {
            JobDocTrack track = new JobDocTrack();
            DataSet tracks = new JobDocTrackData();
            tracks.AddRow("JobDocTrack", "JobID", "J1", "JobDocTitle", "Bill of lading", "JobDocNo", "BL1", "Memo", "Sent");
            Assert.True(track.Update(ref tracks));
            Assert.Equal("BL1", track.GetJobDocTrackByJobDocTrackID("DT000001").Row("JobDocTrack")["JobDocNo"]);
            Assert.Single(track.QueryJobDocTrack("Sent", null).Tables["JobDocTrack"].Rows);

            JobCoPrincipal principal = new JobCoPrincipal();
            JobCoPrincipalData principals = new JobCoPrincipalData();
            principals.AddRow("JobCoPrincipal", "JobID", "J1", "Memo", "Second operator");
            Assert.True(principal.Update(principals));
            // Co-principal and fee-confirm IDs are plain six-digit numbers from 000001, unlike the
            // prefixed log and document track IDs.
            Assert.Equal("000001", principal.GetJobCoPrincipalByCondition("WHERE JobID='J1'").Row("JobCoPrincipal")["JobCoPrincipalID"]);
            Assert.Single(principal.QueryJobCoPrincipal("Second", null).Tables["JobCoPrincipal"].Rows);
            Assert.Equal("J1", principal.GetJobCoPrincipalByJobCoPrincipalID("000001").Row("JobCoPrincipal")["JobID"]);

            JobFeeConfirm confirm = new JobFeeConfirm();
            JobFeeConfirmData confirms = new JobFeeConfirmData();
            confirms.AddRow("JobFeeConfirm", "Memo", "Fees agreed");
            Assert.True(confirm.Update(confirms));
            Assert.Equal("Fees agreed", confirm.GetJobFeeConfirmByJobFeeConfirmID("000001").Row("JobFeeConfirm")["Memo"]);
            Assert.Single(confirm.QueryJobFeeConfirm("agreed", null).Tables["JobFeeConfirm"].Rows);
        }

        [Fact]
        public void AgentAccountsWithBalancesInOneTransactionAndBalancesAlone()
        {
            JobAgentAcct acct = new JobAgentAcct();
            DataSet accts = new JobAgentAcctData();
            accts.AddRow("JobAgentAcct", "Memo", "Agent statement");
            DataSet balances = new JobAgentAcctBalanceData();
            balances.AddRow("JobAgentAcctBalance", "Memo", "Freight");
            // The balance gets the new agent account's ID, 000001, in the same save.
            Assert.True(acct.Update(ref accts, ref balances));
            JobAgentAcctBalance balance = new JobAgentAcctBalance();
            Assert.Equal("000001", balance.GetJobAgentAcctBalanceByJobAgentAcctBalanceID("000001").Row("JobAgentAcctBalance")["JobAgentAcctID"]);
            Assert.Single(acct.QueryJobAgentAcct("statement", null).Tables["JobAgentAcct"].Rows);

            JobAgentAcctBalanceData alone = new JobAgentAcctBalanceData();
            alone.AddRow("JobAgentAcctBalance", "JobAgentAcctID", "000001", "Memo", "Handling");
            Assert.True(balance.Update(alone));
            Assert.Equal(2, balance.GetJobAgentAcctBalanceByCondition("WHERE JobAgentAcctID='000001'").Tables["JobAgentAcctBalance"].Rows.Count);
            Assert.Equal("000002", balance.QueryJobAgentAcctBalance("Handl", null).Row("JobAgentAcctBalance")["JobAgentAcctBalanceID"]);

            DataSet failing = new JobAgentAcctData();
            failing.AddRow("JobAgentAcct", "Memo", "Broken");
            DataSet missing = new JobAgentAcctBalanceData();
            missing.AddRow("JobAgentAcctBalance", "JobAgentAcctBalanceID", "X");
            missing.AcceptChanges();
            missing.Row("JobAgentAcctBalance")["Memo"] = "changed";
            // As with customs, a balance row that is missing from the database fails the save.
            // Here Update throws instead of returning false, and the agent account row is not
            // kept.
            Assert.Throws<DBConcurrencyException>(() => acct.Update(ref failing, ref missing));
            Assert.Empty(acct.GetJobAgentAcctByCondition("WHERE Memo='Broken'").Tables["JobAgentAcct"].Rows);
        }
    }
}
