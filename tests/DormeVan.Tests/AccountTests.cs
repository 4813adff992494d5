/*
 * Exercises the Account business rules against a database: account and note numbering, saving
 * accounts while linking or freeing job balances, batch notes, pay-apply results and fee
 * splitting. Each test seeds rows with TestRows.Store, calls the rules, then reads tables back
 * sorted by ID and compares whole columns.
 */
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    /// <summary>
    /// Shared helpers: the job number that the note templates turn into debit and credit numbers,
    /// and readers that return one column as an array for a single Assert.Equal.
    /// </summary>
    internal static class FinanceRows
    {
        public const string Job = "2603SH0001";

        public static object[] Column(DataSet data, string column)
        {
            // Reads Tables[0] whatever its name, and gives an empty array when there are no rows.
            // Null cells come back as DBNull.Value, which the tests compare against directly.
            DataTable table = data.Tables[0];
            object[] values = new object[table.Rows.Count];
            for (int i = 0; i < values.Length; i++)
                values[i] = table.Rows[i][column];
            return values;
        }

        public static DataSet Accounts(string condition)
        {
            // ORDER BY AccountID is appended so array positions follow account IDs, which means
            // the condition must be empty or a WHERE clause.
            return new Account().GetAccountByCondition(condition + " ORDER BY AccountID");
        }
    }

    public class AccountTests : DatabaseTest
    {
        private readonly Account rules = new Account();

        private static DataSet JobBalances(string condition)
        {
            return new JobBalance().GetJobBalanceByCondition(condition + " ORDER BY JobBalanceID");
        }

        [Fact]
        public void IDsDebitNotesUpdateFormsAndDisable()
        {
            // Both templates are just ^JOBIDSEQ^, so a job's first debit or credit note is
            // numbered with the job number itself.
            TestRows.Templates("DebitNo", "^JOBIDSEQ^", "CreditNo", "^JOBIDSEQ^");
            // The calls give A000001, A000001 and A000002 in that order, and the account saved
            // below is then expected to take A000002.
            Assert.Equal(new[] { "A000001", "A000001", "A000002" }, new[] { rules.NewAccountID(), rules.NextAccountID(), rules.NewAccountID() });
            TestRows.Store(new JobBalanceData().AddRow("JobBalance", "JobBalanceID", "B1").AddRow("JobBalance", "JobBalanceID", "B2"));

            // The account row has no ID, so Update assigns one. Its InvoiceNo comes back as the
            // job number, and SourceAccountID as its own ID, A000002.
            DataSet account = new AccountData().AddRow("Account", "InvoiceTypeID", "DebitNo", "InvoiceNo", rules.NewDebitNO("SH", FinanceRows.Job), "JobID", FinanceRows.Job, "AccountStatusID", "Normal");
            Assert.True(rules.Update(ref account, TestRows.Ids("B1", "B2")));
            DataRow saved = rules.GetAccountByAccountID("A000002").Tables["Account"].Rows[0];
            Assert.Equal(new object[] { FinanceRows.Job, "A000002" }, new[] { saved["InvoiceNo"], saved["SourceAccountID"] });
            Assert.Equal(new object[] { "A000002", "A000002" }, FinanceRows.Column(JobBalances(""), "AccountID"));
            // A second debit note for the same job gets the suffix A. The credit-note sequence is
            // separate and still starts at the bare job number.
            Assert.Equal(new[] { FinanceRows.Job + "A", FinanceRows.Job }, new[] { rules.NextDebitNO("SH", FinanceRows.Job), rules.NewCreditNO("SH", FinanceRows.Job) });

            account.Tables[0].Rows[0]["AccountStatusID"] = "Disabled";
            // Saving the account as Disabled with only B1 passed frees B1 and leaves B2 linked.
            Assert.True(rules.Update(ref account, TestRows.Ids("B1")));
            Assert.Equal(new object[] { System.DBNull.Value, "A000002" }, FinanceRows.Column(JobBalances(""), "AccountID"));

            saved["AccountStatusID"] = "Normal";
            // saved belongs to a DataSet loaded separately, so this save goes through the Update
            // overload without balance IDs. DisableAccount then frees every remaining balance.
            Assert.True(rules.Update(saved.Table.DataSet));
            Assert.True(rules.DisableAccount("A000002"));
            Assert.Equal("Disabled", rules.GetAccountByAccountID("A000002").Tables[0].Rows[0]["AccountStatusID"]);
            Assert.Empty(JobBalances("WHERE AccountID IS NOT NULL").Tables[0].Rows);
            Assert.False(rules.DisableAccount("A9"));

            // After CannotOpen, the same save is expected to return false rather than throw.
            CannotOpen();
            Assert.False(rules.Update(ref account, TestRows.Ids()));
        }

        [Fact]
        public void AccountFundInfoCarriesTaxInvoiceNumbersAndFund()
        {
            TestRows.Store(new AccountData().AddRow("Account", "AccountID", "A1", "AccountAmount", 9m),
                new AccountFundData().AddRow("AccountFund", "AccountFundID", "AF1", "AccountID", "A1", "FundID", "F1", "FundAmount", 8m),
                new TaxInvoiceData().AddRow("TaxInvoice", "TaxInvoiceID", "T1", "TaxInvoiceNo", "N1").AddRow("TaxInvoice", "TaxInvoiceID", "T2", "TaxInvoiceNo", "N2"),
                new TaxInvoiceAccountData().AddRow("TaxInvoiceAccount", "TaxInvoiceAccountID", "1", "TaxInvoiceID", "T1", "AccountID", "A1").AddRow("TaxInvoiceAccount", "TaxInvoiceAccountID", "2", "TaxInvoiceID", "T2", "AccountID", "A1"));
            // The two tax invoices linked to A1 come back joined into one text field, "N1,N2",
            // beside the fund's FundAmount and FundID.
            DataRow row = rules.GetAccountFundInfoByCondition("WHERE AccountID='A1'").Tables[0].Rows[0];
            Assert.Equal(new object[] { 9m, "N1,N2", 8m, "F1" }, new[] { row["AccountAmount"], row["TaxInvoiceNo"], row["FundAmount"], row["FundID"] });
        }

        [Fact]
        public void SaveAccountConsolNumbersTheNoteByConsol()
        {
            TestRows.Templates("DebitNo", "^JOBIDSEQ^");
            TestRows.Store(new ConsolBalanceData().AddRow("ConsolBalance", "ConsolBalanceID", "CB1"));
            // The InvoiceNo passed in is replaced: the saved note is numbered with the ConsolID,
            // C2603SH01, and the listed consol balance gets the new account ID.
            DataSet account = new AccountData().AddRow("Account", "InvoiceTypeID", "DebitNo", "InvoiceNo", "2603SH", "ConsolID", "C2603SH01");
            Assert.True(rules.SaveAccountConsol(ref account, TestRows.Ids("CB1")));
            Assert.Equal("C2603SH01", FinanceRows.Accounts("").Tables[0].Rows[0]["InvoiceNo"]);
            Assert.Equal("A000001", new ConsolBalance().GetConsolBalanceByConsolBalanceID("CB1").Tables[0].Rows[0]["AccountID"]);

            CannotOpen();
            Assert.False(rules.SaveAccountConsol(ref account, TestRows.Ids()));
        }

        [Fact]
        public void AccountBatchNewSumsPerCoagentAndMoneyTypeWithCommissionAloneOrNot()
        {
            TestRows.Templates("DebitNo", "^JOBIDSEQ^", "CreditNo", "^JOBIDSEQ^");
            JobBalanceData balances = new JobBalanceData();
            // Each row is ID, coagent, money type, direction, amount and fee type. B3 alone has
            // fee type FT0024.
            object[][] rows = { new object[] { "B1", "C1", "RMB", "Income", 100m, "FT0001" }, new object[] { "B2", "C1", "RMB", "Payout", 30m, "FT0002" },
                new object[] { "B3", "C1", "RMB", "Income", 10m, "FT0024" }, new object[] { "B4", "C2", "USD", "Payout", 5m, "FT0001" } };
            foreach (object[] r in rows)
                balances.AddRow("JobBalance", "JobBalanceID", r[0], "CoagentID", r[1], "MoneyTypeID", r[2], "BalanceDirectionID", r[3], "Amount", r[4], "FeeTypeID", r[5], "JobID", FinanceRows.Job);
            TestRows.Store(balances, new OperatorData().AddRow("Operator", "OperatorID", "op", "BranchID", "SH"),
                new BranchData().AddRow("Branch", "BranchID", "SH", "AccountBranchID", "AB"));

            // With false, one note is made per coagent and money type. C1/RMB nets 100 - 30 + 10 =
            // 80 as debit note A000001, and C2/USD's payout of 5 becomes credit note A000002.
            Assert.True(rules.AccountBatchNew(TestRows.Ids("B1", "B2", "B3", "B4"), false, "op"));
            // With true, the FT0024 balance gets its own note. C1/RMB nets 100 - 30 = 70 as
            // A000003, C2/USD stays 5 as A000004, and B3's 10 becomes debit note A000005.
            Assert.True(rules.AccountBatchNew(TestRows.Ids("B1", "B2", "B3", "B4"), true, "op"));
            DataSet accounts = FinanceRows.Accounts("");
            Assert.Equal(new object[] { 80m, 5m, 70m, 5m, 10m }, FinanceRows.Column(accounts, "AccountAmount"));
            Assert.Equal(new object[] { "DebitNo", "CreditNo", "DebitNo", "CreditNo", "DebitNo" }, FinanceRows.Column(accounts, "InvoiceTypeID"));
            // BranchID comes from the operator, SH, and AccountBranchID from that branch's row,
            // AB.
            Assert.Equal(new object[] { "AB", "SH", "op", FinanceRows.Job }, new[] { accounts.Tables[0].Rows[4]["AccountBranchID"], accounts.Tables[0].Rows[4]["BranchID"], accounts.Tables[0].Rows[4]["Creator"], accounts.Tables[0].Rows[4]["JobID"] });
            // The second batch relinks every balance: B1 and B2 point at A000003, B3 at A000005
            // and B4 at A000004.
            Assert.Equal(new object[] { "A000003", "A000003", "A000005", "A000004" }, FinanceRows.Column(JobBalances(""), "AccountID"));
        }

        [Fact]
        public void SaveAccountPayApplyPermitSetsOrClearsTheResult()
        {
            TestRows.Store(new AccountData().AddRow("Account", "AccountID", "A1").AddRow("Account", "AccountID", "A2", "PayApplyHandler", "x"));
            DataSet ids = TestRows.Ids("A1", "A2");
            // Value "1" grants A1, with Attribute1 as its result text. A2 has no value, so it is
            // set to Applying and its earlier handler, x, is cleared to DBNull.
            ids.Tables[0].Rows[0]["Value"] = "1";
            ids.Tables[0].Rows[0]["Attribute1"] = "ok";
            Assert.True(rules.SaveAccountPayApplyPermit(ids, "op"));
            DataSet accounts = FinanceRows.Accounts("");
            Assert.Equal(new object[] { "Permit", "Applying" }, FinanceRows.Column(accounts, "PayApplyResultID"));
            Assert.Equal(new object[] { "op", System.DBNull.Value }, FinanceRows.Column(accounts, "PayApplyHandler"));
            Assert.Equal("ok", accounts.Tables[0].Rows[0]["PayApplyResultDesc"]);
        }

        [Fact]
        public void SaveFeeDispartMakesACreditNotePerNewBalanceAndSavesNothingWhenOneFails()
        {
            TestRows.Templates("CreditNo", "^JOBIDSEQ^");
            TestRows.Store(new JobData().AddRow("Job", "JobID", FinanceRows.Job, "BranchID", "SH"),
                new BranchData().AddRow("Branch", "BranchID", "SH", "AccountBranchID", "AB"),
                new JobBalanceData().AddRow("JobBalance", "JobBalanceID", "1"));
            // The new balance has no JobBalanceID. The stored balance '1' already holds the first
            // generated ID, so the first save is expected to fail and leave no account.
            DataSet balances = new JobBalanceData().AddRow("JobBalance", "JobID", FinanceRows.Job, "Amount", 12m, "MoneyTypeID", "RMB", "CoagentID", "C1");
            Assert.False(rules.SaveFeeDispart(balances));
            Assert.Empty(FinanceRows.Accounts("").Tables[0].Rows);

            // The retry is expected to create balance '2' and account A000002, the failed attempt
            // having used A000001. The credit note takes the job's branch and its InvoiceNo is the
            // job number.
            Assert.True(rules.SaveFeeDispart(balances));
            DataRow account = FinanceRows.Accounts("").Tables[0].Rows[0];
            Assert.Equal(new object[] { "A000002", 12m, "Payout", "CreditNo", FinanceRows.Job, "AB", "SH" },
                new[] { account["AccountID"], account["AccountAmount"], account["BalanceDirectionID"], account["InvoiceTypeID"], account["InvoiceNo"], account["AccountBranchID"], account["BranchID"] });
            Assert.Equal("A000002", JobBalances("WHERE JobBalanceID='2'").Tables[0].Rows[0]["AccountID"]);

            CannotOpen();
            Assert.False(rules.SaveFeeDispart(new JobBalanceData()));
        }

        [Fact]
        public void AccountNewAndModifyLinkAndFreeCJobBalances()
        {
            TestRows.Store(new CJobBalanceData().AddRow("CJobBalance", "CJobBalanceID", "CB1").AddRow("CJobBalance", "CJobBalanceID", "CB2"));
            DataSet account = new AccountData().AddRow("Account", "AccountStatusID", "Normal");
            // Both listed CJobBalance rows are linked to the new account A000001. A second
            // AccountNew with the same DataSet is expected to fail.
            Assert.True(rules.AccountNew(ref account, TestRows.Ids("CB1", "CB2")));
            Assert.False(rules.AccountNew(ref account, TestRows.Ids("CB1")));
            Assert.Equal(2, new CJobBalance().GetCJobBalanceByCondition("WHERE AccountID='A000001'").Tables[0].Rows.Count);

            account.Tables[0].Rows[0]["AccountStatusID"] = "Disabled";
            // Modifying the account to Disabled frees every CJobBalance linked to it.
            Assert.True(rules.AccountModify(ref account));
            Assert.Empty(new CJobBalance().GetCJobBalanceByCondition("WHERE AccountID IS NOT NULL").Tables[0].Rows);
            Assert.Equal("Disabled", FinanceRows.Accounts("").Tables[0].Rows[0]["AccountStatusID"]);

            account.Tables[0].Rows[0]["AccountStatusID"] = "Normal";
            CannotOpen();
            Assert.False(rules.AccountModify(ref account));
        }

        [Fact]
        public void Update2SavesTheAccountWithItsFTJobBalances()
        {
            DataSet account = new AccountData().AddRow("Account", "Memo", "ft");
            DataSet balances = new FTJobBalanceData().AddRow("FTJobBalance", "FTJobBalanceID", "FB1");
            // One call saves the account as A000001 and stamps that ID on the FTJobBalance row.
            Assert.True(rules.Update2(ref account, balances));
            Assert.Equal("ft", rules.GetAccountByAccountID("A000001").Tables[0].Rows[0]["Memo"]);
            Assert.Equal("A000001", new FTJobBalance().GetFTJobBalanceByCondition("").Tables[0].Rows[0]["AccountID"]);

            CannotOpen();
            Assert.False(rules.Update2(ref account, balances));
        }
    }
}
