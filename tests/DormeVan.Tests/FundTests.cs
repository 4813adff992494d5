/*
 * Tests fund rules: fund IDs, coagent prepaid amounts, saving a fund that settles accounts and
 * splits a partly settled one, and confirming and disabling a fund to undo the split. It also
 * tests the two quick-fund calls, which link a fund to an existing account or to a new one.
 * Accounts and other rows are stored directly with TestRows.Store before the rules run.
 */
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class FundTests : DatabaseTest
    {
        private readonly Fund rules = new Fund();

        public FundTests()
        {
            // This constructor runs after the base constructor, so the FundID template is stored
            // in this test's fresh database. The template gives F, two branch letters and a
            // four-digit sequence per branch.
            TestRows.Templates("FundID", "F^BRANCHID/2^^SEQ/(BRANCHID)/4^");
        }

        private static DataSet NewFund(decimal amount)
        {
            // Every fund built here has a bank commission of 1, which FactAmount deducts: an
            // amount of 100 gives 99.
            return new FundData().AddRow("Fund", "BranchID", "SH", "BalanceDirectionID", "Income", "FundAmount", amount, "BankCommision", 1m, "FundMoneyTypeID", "RMB");
        }

        [Fact]
        public void IDsPrepayAmountCoagentsWithAccountsAndCheck()
        {
            Assert.Equal(new[] { "FSH0001", "FSH0001", "FSH0002" }, new[] { rules.NewFundID("SH"), rules.NextFundID("SH"), rules.NewFundID("SH") });
            FundData funds = new FundData();
            object[][] rows = { new object[] { "F1", "Income", "RMB", 10m, "Normal" }, new object[] { "F2", "Income", "RMB", 2.5m, "Normal" },
                new object[] { "F3", "Income", "RMB", 7m, "Disabled" }, new object[] { "F4", "Payout", "RMB", 7m, "Normal" }, new object[] { "F5", "Income", "USD", 7m, "Normal" } };
            foreach (object[] r in rows)
                funds.AddRow("Fund", "FundID", r[0], "CoagentID", "C1", "BalanceDirectionID", r[1], "FundMoneyTypeID", r[2], "PrePayAmount", r[3], "FundStatusID", r[4]);
            TestRows.Store(funds,
                new CoagentData().AddRow("Coagent", "CoagentID", "C1").AddRow("Coagent", "CoagentID", "C2"),
                new AccountData().AddRow("Account", "AccountID", "A1", "CoagentID", "C1", "AccountStatusID", "Normal", "AccountBranchID", "AB")
                    .AddRow("Account", "AccountID", "A2", "CoagentID", "C2", "AccountStatusID", "Settle", "AccountBranchID", "AB"));
            // Only F1 and F2 count, giving 10 + 2.5 = 12.5, because F3 is Disabled, F4 is a Payout
            // and F5 is in USD.
            Assert.Equal(12.5m, rules.GetCoagentPrepayAmount("C1", "RMB"));
            // C2 is left out because its only account in branch AB has Settle status, while C1's
            // account is Normal.
            Assert.Equal(new object[] { "C1" }, FinanceRows.Column(rules.GetCoagentFund("AB"), "CoagentID"));
            Assert.Equal("", rules.CheckFundAccount(funds));
        }

        [Fact]
        public void UpdateSettlesAndSplitsAccountsThenConfirmAndDisableUndoTheSplit()
        {
            TestRows.Store(new AccountData().AddRow("Account", "AccountID", "A1", "SourceAccountID", "A1", "AccountAmount", 50m, "InvoiceAmount", 50m, "AccountStatusID", "Normal")
                    .AddRow("Account", "AccountID", "A2", "SourceAccountID", "A2", "AccountAmount", 100m, "InvoiceAmount", 100m, "AccountStatusID", "Normal", "CoagentID", "C1"),
                new TaxInvoiceAccountData().AddRow("TaxInvoiceAccount", "TaxInvoiceAccountID", "T", "TaxInvoiceID", "TI1", "AccountID", "A2"));
            AccountFundInfoData info = new Account().GetAccountFundInfoByCondition("ORDER BY AccountID");
            foreach (DataRow row in info.Tables[0].Rows)
            {
                // Each account gets 50 settled, so A1 (50) is settled in full and A2 (100) only in
                // half.
                row["SettleAmount"] = 50m;
                row["FundAmount"] = 50m;
            }
            DataSet fund = NewFund(100m);
            Assert.True(rules.Update(ref fund, info));
            Assert.Equal(new object[] { "FSH0001", 99m }, new[] { fund.Tables[0].Rows[0]["FundID"], fund.Tables[0].Rows[0]["FactAmount"] });
            DataSet accounts = FinanceRows.Accounts("");
            // A2's unsettled 50 is split off into a new Normal account, A000001. The new account
            // keeps A2 as its source and copies A2's coagent and its tax invoice link to TI1.
            Assert.Equal(new object[] { 50m, 50m, 50m }, FinanceRows.Column(accounts, "AccountAmount"));
            Assert.Equal(new object[] { "Normal", "Settle", "Settle" }, FinanceRows.Column(accounts, "AccountStatusID"));
            Assert.Equal(new object[] { "A000001", "A2", true, "C1" }, new[] { accounts.Tables[0].Rows[0]["AccountID"], accounts.Tables[0].Rows[0]["SourceAccountID"], accounts.Tables[0].Rows[0]["IsDispart"], accounts.Tables[0].Rows[0]["CoagentID"] });
            Assert.Equal(new object[] { "FSH0001", "FSH0001" }, FinanceRows.Column(new AccountFund().GetAccountFundByCondition("ORDER BY AccountID"), "FundID"));
            Assert.Equal("TI1", new TaxInvoiceAccount().GetTaxInvoiceAccountByCondition("WHERE AccountID='A000001'").Tables[0].Rows[0]["TaxInvoiceID"]);

            Assert.True(rules.ConfirmFund(TestRows.Ids("FSH0001"), "op"));
            DataRow saved = rules.GetFundByFundID("FSH0001").Tables[0].Rows[0];
            Assert.Equal(new object[] { true, "op" }, new[] { saved["IsConfirmed"], saved["ConfirmOp"] });

            Assert.True(rules.DisableFund("FSH0001"));
            // Disabling the fund removes the split account, gives A2 back its 100 and Normal
            // status, and deletes the fund's account links.
            Assert.Equal("Disabled", rules.GetFundByFundID("FSH0001").Tables[0].Rows[0]["FundStatusID"]);
            accounts = FinanceRows.Accounts("");
            Assert.Equal(new object[] { 50m, 100m }, FinanceRows.Column(accounts, "AccountAmount"));
            Assert.Equal(new object[] { "Normal", "Normal" }, FinanceRows.Column(accounts, "AccountStatusID"));
            Assert.Equal(false, accounts.Tables[0].Rows[1]["IsDispart"]);
            Assert.Empty(new AccountFund().GetAccountFundByCondition("").Tables[0].Rows);
            // A fund ID that does not exist gives false.
            Assert.False(rules.DisableFund("F9"));

            CannotOpen();
            // With no database to open, Update returns false instead of throwing.
            Assert.False(rules.Update(ref fund, new AccountFundInfoData()));
        }

        [Fact]
        public void QuickFundAndCQuickFundLinkFundAndAccount()
        {
            TestRows.Store(new AccountData().AddRow("Account", "AccountID", "A1"),
                new CJobBalanceData().AddRow("CJobBalance", "CJobBalanceID", "CB1"));
            DataSet account = FinanceRows.Accounts("");
            account.Tables[0].Rows[0]["AccountStatusID"] = "Settle";
            // QuickFund links the fund to the given account A1, which is already stored, with the
            // fund's amount of 30.
            Assert.True(rules.QuickFund(NewFund(30m), account));

            // CQuickFund instead saves the new account it is passed, which becomes A000001, and
            // writes that account's ID into the listed job balance CB1.
            Assert.True(rules.CQuickFund(NewFund(40m), new AccountData().AddRow("Account", "AccountStatusID", "Settle"), TestRows.Ids("CB1")));
            Assert.Equal(new object[] { "Settle", "Settle" }, FinanceRows.Column(FinanceRows.Accounts(""), "AccountStatusID"));
            DataSet links = new AccountFund().GetAccountFundByCondition("ORDER BY FundID");
            Assert.Equal(new object[] { "A1", "A000001" }, FinanceRows.Column(links, "AccountID"));
            Assert.Equal(new object[] { "FSH0001", "FSH0002" }, FinanceRows.Column(links, "FundID"));
            // The links carry the full fund amounts, 30 and 40, not the amounts left after the
            // commission.
            Assert.Equal(new object[] { 30m, 40m }, FinanceRows.Column(links, "FundAmount"));
            Assert.Equal("A000001", new CJobBalance().GetCJobBalanceByCJobBalanceID("CB1").Tables[0].Rows[0]["AccountID"]);
        }
    }
}
