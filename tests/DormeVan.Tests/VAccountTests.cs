/*
 * Checks the VAccount and VJobBalance views: stored accounts come back joined with their fund,
 * job, coagent and tax-invoice columns, can be fetched by a list of IDs, and can be searched by
 * text plus an extra condition.
 */
using System;
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class VAccountTests : DatabaseTest
    {
        [Fact]
        public void VAccountsCarryFundJobAndTaxInvoiceColumns()
        {
            AccountData accounts = new AccountData().AddRow("Account", "AccountID", "A1", "JobID", "J1", "InvoiceNo", "D1");
            accounts.AddRow("Account", "AccountID", "A2", "CoagentID", "C1");
            // Store writes all these sets in one DBSync call, so rows of the different tables are
            // saved together before the view is read.
            TestRows.Store(accounts,
                new FundData().AddRow("Fund", "FundID", "F1", "FundDate", new DateTime(2026, 3, 1)),
                new AccountFundData().AddRow("AccountFund", "AccountFundID", "AF1", "AccountID", "A1", "FundID", "F1", "FundAmount", 80m),
                new JobData().AddRow("Job", "JobID", "J1", "SO", "SO-7", "MasterBLNo", "MB1", "ContainerInfo", "TGHU1/20'"),
                new CoagentData().AddRow("Coagent", "CoagentID", "C1", "CoagentShort", "ACME"),
                new TaxInvoiceData().AddRow("TaxInvoice", "TaxInvoiceID", "T1", "TaxInvoiceNo", "N1").AddRow("TaxInvoice", "TaxInvoiceID", "T2", "TaxInvoiceNo", "N2"),
                new TaxInvoiceAccountData().AddRow("TaxInvoiceAccount", "TaxInvoiceAccountID", "1", "TaxInvoiceID", "T1", "AccountID", "A1").AddRow("TaxInvoiceAccount", "TaxInvoiceAccountID", "2", "TaxInvoiceID", "T2", "AccountID", "A1"));

            VAccount rules = new VAccount();
            DataRow row = rules.GetVAccountByCondition("WHERE AccountID='A1'").Tables[VAccountData.VACCOUNT_TABLE].Rows[0];
            // Account A1 is linked to two tax invoices, so TaxInvoiceNo comes back as their
            // numbers joined by a comma, N1,N2.
            Assert.Equal(new object[] { "F1", 80m, new DateTime(2026, 3, 1), "SO-7", "MB1", "TGHU1/20'", "N1,N2" },
                new[] { row["FundID"], row["FundAmount"], row["FundDate"], row["SO"], row["MasterBLNo"], row["ContainerInfo"], row["TaxInvoiceNo"] });

            DataSet ids = TestRows.Ids("A2", "A1");
            // The IDs are given as A2 then A1, and both accounts come back.
            Assert.Equal(2, rules.GetVAccountByDSID(ids).Tables[0].Rows.Count);
            // An ID with no stored account makes GetVAccountByDSID throw ApplicationException
            // rather than return fewer rows.
            Assert.Throws<ApplicationException>(() => rules.GetVAccountByDSID(TestRows.Ids("A9")));

            // ACM finds A2 through its coagent's short name ACME.
            Assert.Equal("A2", rules.QueryVAccount("ACM", null).Tables[0].Rows[0]["AccountID"]);
            // The extra condition filters on InvoiceNo, so the same text finds A1 with D1 and
            // nothing with D2.
            Assert.Equal("A1", rules.QueryVAccount("SO-7", "InvoiceNo='D1'").Tables[0].Rows[0]["AccountID"]);
            Assert.Empty(rules.QueryVAccount("SO-7", "InvoiceNo='D2'").Tables[0].Rows);
        }

        [Fact]
        public void VJobBalancesAreFoundByCondition()
        {
            TestRows.Store(new JobBalanceData().AddRow("JobBalance", "JobBalanceID", "B1", "JobID", "J1").AddRow("JobBalance", "JobBalanceID", "B2", "JobID", "J2"));
            // Assert.Single checks that only B2 has JobID J2 and returns that row for the ID
            // check.
            Assert.Equal("B2", Assert.Single(new VJobBalance().GetVJobBalanceByCondition("WHERE JobID='J2'").Tables[0].Select())["JobBalanceID"]);
        }
    }
}
