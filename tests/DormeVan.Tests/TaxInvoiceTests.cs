/*
 * Exercises the TaxInvoice rules against the database: saving an invoice together with its
 * job-balance links and account list, saving it again with another account list, deleting only
 * DoFor-type invoices, disabling an invoice, and saving nothing when a job balance fails. Each
 * test builds DataSets with TestRows.AddRow and TestRows.Ids, calls the rules, then reads the
 * stored rows back through the TaxInvoiceAccount and TaxInvoiceJobBalance classes.
 */
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class TaxInvoiceTests : DatabaseTest
    {
        [Fact]
        public void UpdateSavesInvoiceWithAccountsAndJobBalancesThenDisableDropsThem()
        {
            TaxInvoice rules = new TaxInvoice();
            DataSet invoice = new TaxInvoiceData().AddRow("TaxInvoice", "TaxInvoiceNo", "No.1", "TaxInvoiceTypeID", "Normal");
            DataSet balances = new TaxInvoiceJobBalanceData().AddRow("TaxInvoiceJobBalance", "JobBalanceID", "JB1");
            // Invoice and balances are passed by ref; after the call the invoice row holds its
            // generated ID, TI00000001 for the first invoice saved into an empty table.
            Assert.True(rules.Update(ref invoice, ref balances, TestRows.Ids("A000001", "A000002")));

            Assert.Equal("TI00000001", invoice.Tables[0].Rows[0]["TaxInvoiceID"]);
            DataRow link = new TaxInvoiceJobBalance().GetTaxInvoiceJobBalanceByTaxInvoiceJobBalanceID("000001").Tables[0].Rows[0];
            Assert.Equal(new object[] { "TI00000001", "JB1" }, new[] { link["TaxInvoiceID"], link["JobBalanceID"] });
            DataTable accounts = new TaxInvoiceAccount().GetTaxInvoiceAccountByCondition("WHERE TaxInvoiceID='TI00000001' ORDER BY AccountID").Tables[0];
            Assert.Equal(new object[] { "A000001", "A000002" }, new[] { accounts.Rows[0]["AccountID"], accounts.Rows[1]["AccountID"] });

            invoice.Tables[0].Rows[0]["Memo"] = "changed";
            Assert.True(rules.Update(ref invoice, ref balances, TestRows.Ids("A000003")));
            Assert.Equal(2, new TaxInvoiceAccount().GetTaxInvoiceAccountByCondition("").Tables[0].Rows.Count);
            // QueryTaxInvoice takes search text plus an extra condition; "chang" matches part of
            // the new Memo value, and the condition keeps the match to invoice No.1.
            Assert.Single(rules.QueryTaxInvoice("chang", "TaxInvoiceNo='No.1'").TaxInvoice.Rows);

            // This invoice's type is Normal, so DeleteTaxInvoiceDoFor refuses it and returns
            // false; the DoFor test below shows the true case.
            Assert.False(rules.DeleteTaxInvoiceDoFor("TI00000001"));
            // Disabling sets the status to Disabled and removes the invoice's account rows and
            // job-balance link rows, as the next three asserts check; an unknown ID gives false.
            Assert.True(rules.DisableTaxInvoice("TI00000001"));
            Assert.Equal("Disabled", rules.GetTaxInvoiceByTaxInvoiceID("TI00000001").TaxInvoice.Rows[0]["TaxInvoiceStatusID"]);
            Assert.Empty(new TaxInvoiceAccount().GetTaxInvoiceAccountByCondition("").Tables[0].Rows);
            Assert.Empty(new TaxInvoiceJobBalance().GetTaxInvoiceJobBalanceByCondition("").Tables[0].Rows);
            Assert.False(rules.DisableTaxInvoice("TI99"));
        }

        [Fact]
        public void UpdateWhoseJobBalancesFailSavesNothing()
        {
            DataSet invoice = new TaxInvoiceData().AddRow("TaxInvoice", "TaxInvoiceNo", "No.1");
            DataSet balances = new TaxInvoiceJobBalanceData().AddRow("TaxInvoiceJobBalance", "TaxInvoiceJobBalanceID", "gone");
            // AcceptChanges marks the balance row as already stored, so the edit makes it an
            // update of a row whose ID is not in the database; the Update then returns false and
            // neither the invoice nor its accounts stay saved.
            balances.AcceptChanges();
            balances.Tables[0].Rows[0]["Memo"] = "changed";
            Assert.False(new TaxInvoice().Update(ref invoice, ref balances, TestRows.Ids("A000001")));
            Assert.Empty(new TaxInvoice().GetTaxInvoiceByCondition("").TaxInvoice.Rows);
            Assert.Empty(new TaxInvoiceAccount().GetTaxInvoiceAccountByCondition("").Tables[0].Rows);
        }

        [Fact]
        public void DeleteTaxInvoiceDoForDeletesOnlyDoForInvoices()
        {
            TaxInvoice rules = new TaxInvoice();
            Assert.True(rules.Update(new TaxInvoiceData().AddRow("TaxInvoice", "TaxInvoiceID", "T1", "TaxInvoiceTypeID", "DoFor")));
            Assert.True(rules.DeleteTaxInvoiceDoFor("T1"));
            Assert.Empty(rules.GetTaxInvoiceByTaxInvoiceID("T1").TaxInvoice.Rows);
        }

        [Fact]
        public void TaxInvoiceAccountsAndJobBalancesGetIDsAndAreFound()
        {
            Assert.True(new TaxInvoiceAccount().Update(new TaxInvoiceAccountData().AddRow("TaxInvoiceAccount", "Memo", "first")));
            Assert.Equal("first", new TaxInvoiceAccount().GetTaxInvoiceAccountByTaxInvoiceAccountID("000001").Tables[0].Rows[0]["Memo"]);
            // The text "irs" matches part of the Memo "first"; null is passed for the extra
            // condition.
            Assert.Single(new TaxInvoiceAccount().QueryTaxInvoiceAccount("irs", null).Tables[0].Rows);

            Assert.True(new TaxInvoiceJobBalance().Update(new TaxInvoiceJobBalanceData().AddRow("TaxInvoiceJobBalance", "Memo", "second")));
            // The first job-balance row also gets ID 000001, so each table numbers its own rows
            // from one.
            Assert.Single(new TaxInvoiceJobBalance().QueryTaxInvoiceJobBalance("000001", "Memo='second'").Tables[0].Rows);
            // Search text that contains quotes is expected to find no rows, not every row.
            Assert.Empty(new TaxInvoiceJobBalance().QueryTaxInvoiceJobBalance("' OR '1'='1", null).Tables[0].Rows);
        }
    }
}
