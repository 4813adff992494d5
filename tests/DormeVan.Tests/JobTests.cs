/*
 * Exercises the Job business rules against a test database. BasicData seeds the ID templates and
 * the reference rows that later lookups resolve to names, and NewJob saves a job through the
 * five-set Job.Update with one goods, log and co-principal row plus the balances built by
 * Balances. The tests then check job numbering, how balance edits move an account amount, rollback
 * on failure, the read and query views with gross profit, B/L numbering for job files, and the
 * joined balance info sets.
 */
using System;
using System.Data;
using System.Data.Common;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using Xunit;

namespace DormeVan.Tests
{
    public class JobTests : DatabaseTest
    {
        /// <summary>
        /// Reads the arguments as flat triples of direction, amount and money type, and adds one
        /// JobBalanceInfo row per triple, each under coagent C1. The count must be a multiple of
        /// three, or the i + 1 and i + 2 reads run past the end. Balances("Income", 100m, "USD")
        /// gives one row.
        /// </summary>
        private static DataSet Balances(params object[] directionAmountMoney)
        {
            DataSet data = new JobBalanceInfoData();
            for (int i = 0; i < directionAmountMoney.Length; i += 3)
                data.AddRow("JobBalanceInfo", "BalanceDirectionID", directionAmountMoney[i], "Amount", directionAmountMoney[i + 1], "MoneyTypeID", directionAmountMoney[i + 2], "CoagentID", "C1");
            return data;
        }

        /// <summary>
        /// Returns the JobID that Update wrote back into the job row it was given by ref. The test
        /// never sets that ID itself.
        /// </summary>
        private static string NewJob(string status, DataSet balances)
        {
            DataSet job = new JobData();
            // Later assertions rely on these values. SO9 is matched by GetFJobListByCondition,
            // EVER and V1 come back joined as "EVER/V1", and REF1 is found by QueryPartJob("REF").
            // P00001 and CT000001 are the first port and transit item IDs, which the views show as
            // Shanghai and Door.
            job.AddRow("Job", "BranchID", "SH", "JobStatusID", status, "ShipperID", "C1", "POL", "P00001", "TransitItemID", "CT000001", "SO", "SO9",
                "VesselName", "EVER", "ShippingLine", "V1", "SettleFlagDate", new DateTime(2024, 6, 1), "ReferenceNo", "REF1");
            DataSet goods = new JobGoodsData();
            // Exactly one row each of goods, log and co-principal, so GetJobInfoByJobID later
            // expects a single row in each of those tables.
            goods.AddRow("JobGoods", "ContainerSizeID", "20'", "ContainerNumber", "CN1");
            DataSet logs = new JobLogData();
            logs.AddRow("JobLog", "IsPublic", true, "Memo", "Booked");
            DataSet principals = new JobCoPrincipalData();
            principals.AddRow("JobCoPrincipal", "Memo", "Second");
            Assert.True(new Job().Update(ref job, ref goods, ref balances, ref logs, ref principals));
            return (string)job.Row("Job")["JobID"];
        }

        /// <summary>
        /// The USD rate of 7 feeds gross profit. 100 USD income × 7 minus 50 RMB payout gives the
        /// 650 asserted later. The rate takes effect before the 2024-06-01 date used there.
        /// </summary>
        private static void BasicData()
        {
            // With these templates the first SH job is numbered SH001. The first B/L number for a
            // job equals its JobID, and later ones add a letter, as the JobFile test checks.
            Assert.True(TestRows.Templates("JobID", "^BRANCHID/2^^SEQ/(BRANCHID)/3^", "BLNo", "^JOBIDSEQ^"));
            CoagentData coagents = new CoagentData();
            coagents.AddRow("Coagent", "CoagentID", "C1", "CoagentNameEN", "Blue Line");
            using (Coagents db = new Coagents())
                db.UpdateCoagent(coagents, null, null);
            PortData ports = new PortData();
            ports.AddRow("Port", "PortName", "Shanghai");
            new Port().Update(ports);
            CodeTableData items = new CodeTableData();
            items.AddRow("CodeTable", "DefEN", "Door");
            new CodeTable().Update("TransitItem", items);
            ExchangeRateData rates = new ExchangeRateData();
            rates.AddRow("ExchangeRate", "MoneyTypeID", "USD", "Rate", 7m, "EffectDate", new DateTime(2024, 1, 1));
            new ExchangeRate().Update(rates);
        }

        [Fact]
        public void UpdateSavesANewJobWithItsPartsThenModifiesBalancesAndTheirAccount()
        {
            // NewJobID only previews a number: it gives SH001 and the save still takes SH001.
            // NextJobID takes one: after it returns SH002, the next saved job becomes SH003.
            BasicData();
            Job job = new Job();
            Assert.Equal("SH001", job.NewJobID("SH"));
            Assert.Equal("SH001", NewJob("Normal", Balances("Income", 100m, "USD", "Payout", 50m, "RMB")));
            Assert.Equal("SH002", job.NextJobID("SH"));
            // The first generated goods and log IDs are JG00001 and JL0000001, and both child rows
            // receive the parent job's ID.
            Assert.Equal("SH001", new JobGoods().GetJobGoodsByJobGoodsID("JG00001").Row("JobGoods")["JobID"]);
            Assert.Equal("SH001", new JobLog().GetJobLogByJobLogID("JL0000001").Row("JobLog")["JobID"]);
            Assert.Single(new JobCoPrincipal().GetJobCoPrincipalByCondition("WHERE JobID='SH001'").Tables["JobCoPrincipal"].Rows);
            // Balance ID "1" is the income row. It takes its status from the job's status, Normal.
            DataRow income = new JobBalance().GetJobBalanceByJobBalanceID("1").Row("JobBalance");
            Assert.Equal(new object[] { "SH001", "Normal", 100m }, new[] { income["JobID"], income["BalanceStatusID"], income["Amount"] });

            // Account A1 starts at zero, so the 120 asserted later comes only from linking the
            // income balance to it.
            AccountData account = new AccountData();
            account.AddRow("Account", "AccountID", "A1", "AccountAmount", 0m);
            new Account().Update(account);
            DataSet jobData = job.GetJobByJobID("SH001");
            jobData.Row("Job")["Memo"] = "changed";
            DataSet balances = new JobBalance().GetJobBalanceInfoByJobID("SH001");
            balances.Tables["JobBalanceInfo"].Rows[0]["Amount"] = 120m;
            balances.Tables["JobBalanceInfo"].Rows[0]["AccountID"] = "A1";
            // Deleting the payout row removes it from the database, which leaves the single
            // balance asserted below.
            balances.Tables["JobBalanceInfo"].Rows[1].Delete();
            // Empty child sets, so this update changes only the job row and the balances.
            DataSet goods = new JobGoodsData(), logs = new JobLogData(), principals = new JobCoPrincipalData();
            Assert.True(job.Update(ref jobData, ref goods, ref balances, ref logs, ref principals));
            Assert.Equal("changed", job.GetJobByJobID("SH001").Row("Job")["Memo"]);
            Assert.Equal(120m, new JobBalance().GetJobBalanceByCondition("WHERE JobID='SH001'").Row("JobBalance")["Amount"]);
            Assert.Single(new JobBalance().GetJobBalanceByCondition("WHERE JobID='SH001'").Tables["JobBalance"].Rows);
            DataRow a1 = new Account().GetAccountByAccountID("A1").Tables[0].Rows[0];
            Assert.Equal(new object[] { "Income", 120m }, new[] { a1["BalanceDirectionID"], a1["AccountAmount"] });
            // Reloads the balances before deleting the last one. Deleting the balance linked to A1
            // brings the account amount back to 0.
            balances = new JobBalance().GetJobBalanceInfoByJobID("SH001");
            balances.Tables["JobBalanceInfo"].Rows[0].Delete();
            Assert.True(job.Update(ref jobData, ref goods, ref balances, ref logs, ref principals));
            Assert.Equal(0m, new Account().GetAccountByAccountID("A1").Tables[0].Rows[0]["AccountAmount"]);

            // The balance saved with a Disabled job gets status Disabled.
            Assert.Equal("SH003", NewJob("Disabled", Balances("Payout", 5m, "RMB")));
            Assert.Equal("Disabled", new JobBalance().GetJobBalanceByCondition("WHERE JobID='SH003'").Row("JobBalance")["BalanceStatusID"]);
            DataSet simple = job.GetJobByJobID("SH003");
            simple.Row("Job")["SO"] = "SO2";
            // This single-set overload saves just the job row.
            Assert.True(job.Update(ref simple));
            Assert.Equal("SH003", job.GetJobByCondition("WHERE SO='SO2'").Row("Job")["JobID"]);
        }

        [Fact]
        public void AFailingJobUpdateSavesNothingAndGivesTheNumberBack()
        {
            // The log row is made Unchanged by AcceptChanges and then edited, so the save sends an
            // update for JLX. No such row exists, so the update hits zero rows and throws
            // DBConcurrencyException.
            BasicData();
            DataSet job = new JobData();
            job.AddRow("Job", "BranchID", "SH", "JobStatusID", "Normal");
            DataSet goods = new JobGoodsData(), balances = Balances("Income", 1m, "RMB"), principals = new JobCoPrincipalData();
            DataSet logs = new JobLogData();
            logs.AddRow("JobLog", "JobLogID", "JLX");
            logs.AcceptChanges();
            logs.Row("JobLog")["Memo"] = "missing";
            Assert.Throws<DBConcurrencyException>(() => new Job().Update(ref job, ref goods, ref balances, ref logs, ref principals));
            // After the failure nothing is saved and the balance row is still Added. The job
            // number is not used up either, since NewJobID still gives SH001.
            Assert.Equal(DataRowState.Added, balances.Tables["JobBalanceInfo"].Rows[0].RowState);
            Assert.Empty(new Job().GetJobByCondition("").Tables["Job"].Rows);
            Assert.Empty(new JobBalance().GetJobBalanceByCondition("").Tables["JobBalance"].Rows);
            Assert.Equal("SH001", new Job().NewJobID("SH"));
        }

        [Fact]
        public void ReadsAndQueriesGiveTheJobWithNamesAndGrossProfit()
        {
            BasicData();
            // 650 is 100 USD × 7 minus 50 RMB, with the rate that BasicData saved.
            string jobID = NewJob("Normal", Balances("Income", 100m, "USD", "Payout", 50m, "RMB"));
            Job job = new Job();
            Assert.Equal(650m, job.CalcJobGrossProfit(jobID, new DateTime(2024, 6, 1)));
            Assert.Equal(650m, job.GetVJobByCondition("WHERE JobID='SH001'").Tables["VJob"].Rows[0]["GrossProfit"]);

            // AgentJob shows names in place of IDs: the shipper from the coagent, the POL from the
            // port, the transit item from the code table. It also lists the job's log IDs.
            DataRow agentJob = job.GetAgentJobByCondition("WHERE 1=1").Row("AgentJob");
            Assert.Equal(new object[] { "Blue Line", "Shanghai", "Door", "JL0000001" },
                new[] { agentJob["Shipper"], agentJob["POL"], agentJob["TransitItem"], agentJob["JobLogIDInfo"] });
            Assert.Equal("Shanghai", job.GetJobPart("WHERE 1=1").Row("JobPart")["POL"]);
            Assert.Equal("SH001", job.GetFJobListByCondition("WHERE SO='SO9'").Tables[0].Rows[0]["JobID"]);

            // The invoice, the file number and the doc number each carry "77" in a different
            // record. QueryJob and QueryAgentJob still return the job as a single row.
            AccountData account = new AccountData();
            account.AddRow("Account", "AccountID", "A1", "JobID", jobID, "InvoiceNo", "INV77");
            new Account().Update(account);
            DataSet files = new JobFileData();
            files.AddRow("JobFile", "JobID", jobID, "FileNo", "BL77");
            new JobFile().Update(ref files);
            DataSet tracks = new JobDocTrackData();
            tracks.AddRow("JobDocTrack", "JobID", jobID, "JobDocNo", "DOC77");
            new JobDocTrack().Update(ref tracks);
            Assert.Single(job.QueryJob("77", null).Tables[0].Rows);
            Assert.Single(job.QueryAgentJob("77", null).Tables["Job"].Rows);

            // GetJobInfoByJobID returns one set that holds every part of the job. Parts that were
            // never saved, such as trucks and customs, come back as empty tables.
            DataSet info = job.GetJobInfoByJobID(jobID);
            foreach (string table in new[] { "Job", "JobGoods", "JobLog", "JobCoPrincipal", "JobFile", "VAccount", "JobDocTrack" })
                Assert.Single(info.Tables[table].Rows);
            Assert.Equal(2, info.Tables["JobBalanceInfo"].Rows.Count);
            Assert.Equal("INV77", info.Tables["VAccount"].Rows[0]["InvoiceNo"]);
            Assert.Empty(info.Tables["JobTruck"].Rows);
            Assert.Empty(info.Tables["JobCustoms"].Rows);

            // QueryJob matches on the shipper name and the port name, and the second argument adds
            // an extra condition. QueryEmbodyJob matches the vessel name but not the shipper name.
            Assert.Single(job.QueryJob("Blue", null).Tables[0].Rows);
            Assert.Single(job.QueryJob("Shang", "1=1").Tables[0].Rows);
            Assert.Single(job.QueryAgentJob("Blue", null).Tables["Job"].Rows);
            Assert.Single(job.QueryEmbodyJob("EVER", null).Tables["Job"].Rows);
            Assert.Empty(job.QueryEmbodyJob("Blue", null).Tables["Job"].Rows);
            Assert.Equal("Shanghai", job.QueryPartJob("REF", null).Row("JobPart")["POL"]);
        }

        [Fact]
        public void JobFilesTakeBLNumbersWithLettersAndSaveGoodsInOneTransaction()
        {
            BasicData();
            JobFile file = new JobFile();
            // No job or file exists yet, so the first B/L number for SH001 is the job ID itself.
            // After one HouseBL file is saved, NextBLNo adds the letter A.
            Assert.Equal("SH001", file.NewBLNo("SH001"));
            DataSet files = new JobFileData();
            files.AddRow("JobFile", "JobID", "SH001", "JobFileTypeID", "HouseBL", "JobFileCatalogID", "Print");
            DataSet goods = new JobGoodsData();
            goods.AddRow("JobGoods", "JobGoodsID", "G1", "JobID", "SH001");
            Assert.True(file.UpdateFileBL(ref files, ref goods, true));
            Assert.Equal("SH001", file.GetJobFileByJobFileID("JF000001").Row("JobFile")["FileNo"]);
            Assert.Equal("SH001A", file.NextBLNo("SH001"));
            Assert.Single(new JobGoods().GetJobGoodsByCondition("WHERE JobID='SH001'").Tables["JobGoods"].Rows);

            DataSet memo = new JobFileData();
            memo.AddRow("JobFile", "JobID", "SH001", "Memo", "Telex");
            // A plain Update with a memo gets the next file ID, JF000002, and no B/L number is
            // involved.
            Assert.True(file.Update(ref memo));
            Assert.Equal("JF000002", file.QueryJobFile("Telex", null).Row("JobFile")["JobFileID"]);

            DataSet failing = new JobFileData();
            failing.AddRow("JobFile", "JobID", "SH002", "JobFileTypeID", "HouseBL");
            DataSet missing = new JobGoodsData();
            // GX is marked Modified but was never saved, so the goods update fails. The SH002 file
            // row saved with it is rolled back too.
            missing.AddRow("JobGoods", "JobGoodsID", "GX");
            missing.AcceptChanges();
            missing.Row("JobGoods")["JobID"] = "SH002";
            Assert.Throws<DBConcurrencyException>(() => file.UpdateFileBL(ref failing, ref missing, true));
            Assert.Empty(file.GetJobFileByCondition("WHERE JobID='SH002'").Tables["JobFile"].Rows);

            // With the connection unusable, UpdateFileBL throws a DbException rather than
            // returning false.
            CannotOpen();
            Assert.ThrowsAny<DbException>(() => file.UpdateFileBL(ref files, ref goods, false));
        }

        [Fact]
        public void BalanceInfoSetsCarryJobAndAccountDetails()
        {
            // Balance "2" is linked to account A1, which has status Settle, invoice INV1 and fund
            // F1. Balance "1" has no account.
            BasicData();
            NewJob("Normal", Balances("Income", 100m, "USD"));
            AccountData account = new AccountData();
            account.AddRow("Account", "AccountID", "A1", "AccountStatusID", "Settle", "InvoiceNo", "INV1");
            new Account().Update(account);
            AccountFundData fund = new AccountFundData();
            fund.AddRow("AccountFund", "AccountID", "A1", "FundID", "F1");
            new AccountFund().Update(fund);
            JobBalance balance = new JobBalance();
            JobBalanceData data = new JobBalanceData();
            data.AddRow("JobBalance", "JobID", "SH001", "AccountID", "A1", "BalanceDirectionID", "Payout", "Memo", "Trucking");
            Assert.True(balance.Update(data));
            // The memo "Trucking" is found by a partial search on "Truck".
            Assert.Equal("2", balance.QueryJobBalance("Truck", null).Row("JobBalance")["JobBalanceID"]);

            DataRow info = balance.GetJobBalanceInfoByCondition("WHERE JobBalanceID='2'").Row("JobBalanceInfo");
            // The info view derives IsSettled from the Settle status of the linked account and
            // carries its invoice and fund. The unlinked balance gets IsSettled false.
            Assert.Equal(new object[] { true, "INV1", "F1" }, new[] { info["IsSettled"], info["InvoiceNum"], info["FundID"] });
            Assert.Equal(false, balance.GetJobBalanceInfoByJobID("SH001").Row("JobBalanceInfo")["IsSettled"]);

            // JobBalanceInfo2 joins job and goods data. The vessel is built as name/line. The one
            // 20' container becomes "1X20' " for Volume and "CN1/20' " for ContainerInfo, both
            // with a trailing space.
            DataRow info2 = balance.GetJobBalanceInfo2ByCondition("WHERE JobBalanceID='1'").Row("JobBalanceInfo2");
            Assert.Equal(new object[] { "SO9", "EVER/V1", "Shanghai", "1X20' ", "CN1/20' ", "Normal" },
                new[] { info2["SO"], info2["Vessel"], info2["POL"], info2["Volume"], info2["ContainerInfo"], info2["BalanceStatusID"] });
        }
    }
}
