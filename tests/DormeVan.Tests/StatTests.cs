/*
 * Checks the Stat reports against jobs and accounts that the tests create themselves. The
 * constructor sets up an ID template, a Dollar exchange rate of 7, a 20' container size and a pack
 * type. NewJob stores a Sea job with goods and two balance lines: 100 Dollar income and 200 RMB
 * payout. The expected numbers follow from that data, for example a gross profit of 100 × 7 − 200
 * = 500 per job.
 */
using System;
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class StatTests : DatabaseTest
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so this setup runs before every test.
        /// </summary>
        public StatTests()
        {
            Assert.True(TestRows.Templates("JobID", "J^SEQ/(BRANCHID)/4^", "FundID", "F^SEQ/()/4^"));
            // The rate takes effect on 2020-01-01, so jobs settled earlier get no Dollar
            // conversion.
            Assert.True(new ExchangeRate().Update(new ExchangeRateData().AddRow("ExchangeRate", "MoneyTypeID", "Dollar", "Rate", 7m, "EffectDate", new DateTime(2020, 1, 1))));
            Assert.True(new ContainerSize().Update(new ContainerSizeData().AddRow("ContainerSize", "ContainerSizeDefCN", "20'", "TUnit", 1m)));
            // This pack-type row is expected to be the CT000001 that NewJob uses, and its name is
            // the unit text in the expected volumes.
            Assert.True(new CodeTable().Update("PackType", new CodeTableData().AddRow("CodeTable", "DefCN", "箱")));
        }

        private static DataRow One(DataTable table)
        {
            Assert.Single(table.Rows);
            return table.Rows[0];
        }

        /// <summary>
        /// The goods arguments come in pairs of container size and gross weight, so an odd count
        /// would read past the end of the array.
        /// </summary>
        private static string NewJob(string mode, DateTime settle, params object[] goods)
        {
            DataSet job = new JobData().AddRow("Job", "BranchID", "SH", "AgentID", "AG", "CustomerID", "CU", "Principal", "OP", "SalesID", "SA",
                "TransitTypeID", "Sea", "TransitModeID", mode, "SO", "SO-" + mode, "SettleFlagDate", settle, "JobStatusID", "Normal");
            DataSet jobGoods = new JobGoodsData();
            for (int i = 0; i < goods.Length; i += 2)
                jobGoods.AddRow("JobGoods", "ContainerSizeID", goods[i], "ContainerNumber", "C" + i, "PackTypeID", "CT000001", "Piece", 5m, "GrossWeight", goods[i + 1], "Measurement", 2m);
            DataSet balances = new JobBalanceInfoData().AddRow("JobBalanceInfo", "BalanceDirectionID", "Income", "Amount", 100m, "MoneyTypeID", "Dollar")
                .AddRow("JobBalanceInfo", "BalanceDirectionID", "Payout", "Amount", 200m, "MoneyTypeID", "RMB");
            DataSet logs = new JobLogData(), principals = new JobCoPrincipalData();
            Assert.True(new Job().Update(ref job, ref jobGoods, ref balances, ref logs, ref principals));
            // Returns the JobID that Update wrote back; the first job in a test is J0001.
            return (string)job.Tables["Job"].Rows[0]["JobID"];
        }

        [Fact]
        public void JobStatisticsSumJobsGoodsAndGrossProfit()
        {
            string fcl = NewJob("FCL", new DateTime(2024, 1, 15), "40HQ", 300m, "20'", 100m);
            NewJob("LCL", new DateTime(2024, 2, 10), "", 50m);
            Stat stat = new Stat();
            Assert.Equal("J0001", fcl);
            // 100 Dollar × 7 − 200 RMB gives 500.
            Assert.Equal(500m, stat.CalcJobGrossProfit(fcl, new DateTime(2024, 1, 15)));
            // Settled before the rate's 2020 effect date, the Dollar income contributes nothing,
            // leaving −200.
            Assert.Equal(-200m, stat.CalcJobGrossProfit(fcl, new DateTime(2019, 1, 1)));

            string[] types = { "BAgent", "BBranch", "BCustomer", "BOP", "BSales" };
            string[] names = { "AG", "SH", "CU", "OP", "SA" };
            for (int i = 0; i < types.Length; i++)
            {
                DataRow busi = One(stat.GetBusiStat(types[i], "WHERE BranchID='SH'").Tables["StatBusi"]);
                // Both jobs belong to every grouping. The expected 1000 is two jobs at 500 each,
                // 450 is the gross weights 300 + 100 + 50, 6 is three goods × 2 measurement, and
                // 15 is three goods × 5 pieces.
                Assert.Equal(new object[] { names[i], 1, 0, 1, 3m, 1000m, 450m, 2, 6m, "15 箱" }, busi.ItemArray);
            }

            DataTable trend = stat.GetTrendStat("WHERE BranchID='SH'").Tables["StatTrend"];
            Assert.Equal(new object[] { "作业数", 1m, 1m }, trend.Rows[0].ItemArray);
            Assert.Equal(new object[] { "T", 3m, 0m }, trend.Select("StatName='T'")[0].ItemArray);
            // The two value columns match the January and February jobs, each with a gross profit
            // of 500.
            Assert.Equal(new object[] { "毛利", 500m, 500m }, trend.Select("StatName='毛利'")[0].ItemArray);

            DataTable jobs = stat.GetStatJob("WHERE JobID='" + fcl + "'").Tables["StatJob"];
            DataRow row = One(jobs);
            // The 40HQ pair was index 0 and the 20' pair index 2, which gives C0 and C2. Gross
            // weight 400 is 300 + 100 and measurement 4 is 2 + 2.
            Assert.Equal(new object[] { "1X20' 1X40HQ ", "C2/20' C0/40HQ ", 500m, 1, 400m, 4m },
                new[] { row["ContainerVolume"], row["ContainerInfo"], row["GrossProfit"], row["ContainerSumT"], row["GrossWeight"], row["Measurement"] });
            DataSet lclGoods = new JobGoods().GetJobGoodsByCondition("WHERE JobID='J0002'");
            // The LCL volume combines Piece 5, GrossWeight 50 and Measurement 2 with the pack
            // type's name.
            Assert.Equal("5箱/50KGS/2CBM", Stat.JobGoodsToVolume(lclGoods, "LCL"));
            // The LCL goods have container number C0 and an empty size.
            Assert.Equal("C0/ ", stat.JobGoodsToContainerInfo(lclGoods));
        }

        [Fact]
        public void FileAccountListsTheFeeLinesOfOneBillWithTheirJobs()
        {
            NewJob("FCL", new DateTime(2024, 1, 15), "20'", 100m);
            NewJob("LCL", new DateTime(2024, 2, 10), "", 50m);
            // Only J0001 gets a house bill, so J0002's file number is expected to be empty.
            TestRows.Store(new JobFileData().AddRow("JobFile", "JobFileID", "F1", "JobID", "J0001", "JobFileTypeID", "HouseBL", "FileNo", "HBL1"));
            JobBalance jobBalance = new JobBalance();
            DataSet fees = jobBalance.GetJobBalanceByCondition("WHERE BalanceDirectionID='Income'");
            foreach (DataRow fee in fees.Tables["JobBalance"].Rows)
            {
                fee["AccountID"] = "A1";
                fee["FeeTypeID"] = "Freight";
            }
            // Both jobs' income lines are assigned to account A1, so the report on A1 lists one
            // line per job.
            Assert.True(jobBalance.Update(fees));

            DataTable lines = new Stat().GetFileAccount("A1").Tables["FileAccount"];
            Assert.Equal(2, lines.Rows.Count);
            Assert.Equal(new object[] { "J0001", "SO-FCL", "HBL1", "Freight", "Dollar", 100m }, lines.Rows[0].ItemArray);
            Assert.Equal(new object[] { "J0002", "SO-LCL", "", "Freight", "Dollar", 100m }, lines.Rows[1].ItemArray);
        }

        [Fact]
        public void StatReportRunsTheInstalledProcedureInBothModes()
        {
            NewJob("FCL", new DateTime(2024, 1, 15));
            // The procedure text holds @ placeholders that GetStatReport receives as its condition
            // and column arguments.
            new DBSync().ExecSqlCommand("INSERT INTO SqlProcedure VALUES ('RptJob', 'SELECT @ColumnCondition AS ID, COUNT(*) AS Name FROM Job WHERE @Condition1 AND @Condition2 GROUP BY @ColumnCondition')");
            Stat stat = new Stat();
            DataRow filter = One(stat.GetStatReport("1", "RptJob", "1=1", "BranchID='SH'", "AgentID").Tables["StatFilter"]);
            // Mode "1" is expected to return a StatFilter row for the AgentID grouping, with the
            // job's agent AG.
            Assert.Equal(new object[] { "AG", false, "1", "AgentID" }, filter.ItemArray);
            DataRow raw = One(stat.GetStatReport("2", "RptJob", "1=1", "1=1", "SalesID").Tables[0]);
            // Mode "2" returns the procedure's own result, grouped here by SalesID.
            Assert.Equal("SA", raw["ID"]);
        }

        [Fact]
        public void AccountFundAgeAndTaxInvoiceStatisticsPerCoagent()
        {
            Account account = new Account();
            DataSet ids = new IDListData();
            DataSet income = new AccountData().AddRow("Account", "CoagentID", "C1", "BalanceDirectionID", "Income", "AccountMoneyTypeID", "Dollar", "AccountAmount", 100m, "CreateTime", DateTime.Now);
            // The payout is dated 70 days back so that it falls into a different age column from
            // today's income.
            DataSet payout = new AccountData().AddRow("Account", "CoagentID", "C1", "BalanceDirectionID", "Payout", "AccountMoneyTypeID", "RMB", "AccountAmount", 50m, "CreateTime", DateTime.Now.AddDays(-70));
            Assert.True(account.Update(ref income, ids) && account.Update(ref payout, ids));
            Assert.True(new Fund().QuickFund(new FundData().AddRow("Fund", "BranchID", "SH", "CoagentID", "C1", "BalanceDirectionID", "Income",
                "FundMoneyTypeID", "Dollar", "FundAmount", 100m, "FundDate", new DateTime(2024, 3, 1)), account.GetAccountByAccountID("A000001")));

            Stat stat = new Stat();
            DataRow sum = One(stat.GetStatAccount("WHERE 1=1").Tables["StatAccount"]);
            // The income of 100 Dollar converts to 700, so the total is 700 − 50 = 650, with 100
            // under USD and −50 under RMB.
            Assert.Equal(new object[] { "C1", 650m, 100m, -50m }, new[] { sum["CoagentID"], sum["Amount"], sum["USDAmount"], sum["RMBAmount"] });
            DataRow fund = One(stat.GetStatFund("WHERE FundID IS NOT NULL").Tables["StatFund"]);
            // The fund of 100 Dollar converts to 700.
            Assert.Equal(new object[] { 700m, 100m }, new[] { fund["Amount"], fund["USDAmount"] });
            DataRow age = One(stat.GetStatAccountOfCoagent("WHERE 1=1").Tables["StatAccountOfCoagent"]);
            // Today's 700 income lands in Age1 and the 70-day-old −50 payout in Age3. Age2 stays
            // DBNull, and the total is 650.
            Assert.Equal(new object[] { 700m, DBNull.Value, -50m, 650m }, new[] { age["Age1"], age["Age2"], age["Age3"], age["Amount"] });

            TaxInvoice taxInvoice = new TaxInvoice();
            foreach (string[] accounts in new[] { new[] { "A000001", "A000002" }, new[] { "A000002" } })
            {
                // The invoice number is "No" plus the count of its accounts: No2 covers A000001
                // and A000002, and No1 covers A000002 only.
                DataSet invoice = new TaxInvoiceData().AddRow("TaxInvoice", "CoagentID", "C1", "TaxInvoiceNo", "No" + accounts.Length);
                DataSet balances = new TaxInvoiceJobBalanceData();
                Assert.True(taxInvoice.Update(ref invoice, ref balances, TestRows.Ids(accounts)));
            }
            DataTable stats = stat.GetStatTaxInvoice("WHERE 1=1 ORDER BY TaxInvoiceNo").Tables["StatTaxInvoice"];
            Assert.Equal(new object[] { "No1", 0m, "未收", "" }, new[] { stats.Rows[0]["TaxInvoiceNo"], stats.Rows[0]["FundSumRMB"], stats.Rows[0]["TaxInvoiceFundStatus"], stats.Rows[0]["FundDate"] });
            // No2 contains A000001, which the 2024-03-01 fund paid, so it shows 700 received and
            // that date. No1 holds only the payout and shows 0 with an empty date.
            Assert.Equal(new object[] { "No2", 700m, "部分", "2024-03-01" }, new[] { stats.Rows[1]["TaxInvoiceNo"], stats.Rows[1]["FundSumRMB"], stats.Rows[1]["TaxInvoiceFundStatus"], stats.Rows[1]["FundDate"] });
        }
    }
}
