using System;
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class VAccountTests : DatabaseTest
    {
        private static void Store(params DataSet[] sets)
        {
            DataSet all = new DataSet();
            foreach (DataSet set in sets)
                all.Merge(set);
            new DBSync().UpdateDs2DB(all);
        }

        [Fact]
        public void VAccountsCarryFundJobAndTaxInvoiceColumns()
        {
            AccountData accounts = PartRows.Add(new AccountData(), "Account", "AccountID", "A1", "JobID", "J1", "InvoiceNo", "D1");
            PartRows.Add(accounts, "Account", "AccountID", "A2", "CoagentID", "C1");
            Store(accounts,
                PartRows.Add(new FundData(), "Fund", "FundID", "F1", "FundDate", new DateTime(2026, 3, 1)),
                PartRows.Add(new AccountFundData(), "AccountFund", "AccountFundID", "AF1", "AccountID", "A1", "FundID", "F1", "FundAmount", 80m),
                PartRows.Add(new JobData(), "Job", "JobID", "J1", "SO", "SO-7", "MasterBLNo", "MB1", "ContainerInfo", "TGHU1/20'"),
                PartRows.Add(new CoagentData(), "Coagent", "CoagentID", "C1", "CoagentShort", "ACME"),
                PartRows.Add(PartRows.Add(new TaxInvoiceData(), "TaxInvoice", "TaxInvoiceID", "T1", "TaxInvoiceNo", "N1"), "TaxInvoice", "TaxInvoiceID", "T2", "TaxInvoiceNo", "N2"),
                PartRows.Add(PartRows.Add(new TaxInvoiceAccountData(), "TaxInvoiceAccount", "TaxInvoiceAccountID", "1", "TaxInvoiceID", "T1", "AccountID", "A1"), "TaxInvoiceAccount", "TaxInvoiceAccountID", "2", "TaxInvoiceID", "T2", "AccountID", "A1"));

            VAccount rules = new VAccount();
            DataRow row = rules.GetVAccountByCondition("WHERE AccountID='A1'").Tables[VAccountData.VACCOUNT_TABLE].Rows[0];
            Assert.Equal(new object[] { "F1", 80m, new DateTime(2026, 3, 1), "SO-7", "MB1", "TGHU1/20'", "N1,N2" },
                new[] { row["FundID"], row["FundAmount"], row["FundDate"], row["SO"], row["MasterBLNo"], row["ContainerInfo"], row["TaxInvoiceNo"] });

            IDListData ids = PartRows.Add(PartRows.Add(new IDListData(), "ID", "ID", "A2"), "ID", "ID", "A1");
            Assert.Equal(2, rules.GetVAccountByDSID(ids).Tables[0].Rows.Count);
            Assert.Throws<ApplicationException>(() => rules.GetVAccountByDSID(PartRows.Add(new IDListData(), "ID", "ID", "A9")));

            Assert.Equal("A2", rules.QueryVAccount("ACM", null).Tables[0].Rows[0]["AccountID"]);
            Assert.Equal("A1", rules.QueryVAccount("SO-7", "InvoiceNo='D1'").Tables[0].Rows[0]["AccountID"]);
            Assert.Empty(rules.QueryVAccount("SO-7", "InvoiceNo='D2'").Tables[0].Rows);
        }

        [Fact]
        public void VJobBalancesAreFoundByCondition()
        {
            Store(PartRows.Add(PartRows.Add(new JobBalanceData(), "JobBalance", "JobBalanceID", "B1"), "JobBalance", "JobBalanceID", "B2"));
            Assert.Single(new VJobBalance().GetVJobBalanceByCondition("WHERE JobBalanceID='B2'").Tables[0].Rows);
        }
    }
}
