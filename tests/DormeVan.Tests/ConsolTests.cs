/*
 * Tests consol saving and consol fee handling. The first test takes consol IDs from a template
 * scoped by branch and saves a consol with its jobs, balance infos and logs in one call. It then
 * updates the consol while a missing log row forces a concurrency failure, and searches consols by
 * related names and numbers. The second test splits a consol fee into job balances with debit or
 * credit numbers, merges job balances into a new consol fee, and shows a database failure
 * surfacing as an exception.
 */
using System;
using System.Data;
using System.Data.Common;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class ConsolTests : DatabaseTest
    {
        [Fact]
        public void ConsolsGetIDsSaveWithJobsBalancesAndLogsAndAreFound()
        {
            // The template gives the branch ID, a literal M and a three-digit sequence kept per
            // branch, so branch SZ starts at SZM001.
            TestRows.Templates("ConsolID", "^BRANCHID^M^SEQ/(BRANCHID)/3^");
            new DBSync().UpdateDs2DB(new CoagentData().AddRow("Coagent", "CoagentID", "C1", "CoagentShort", "ACME"));
            new DBSync().UpdateDs2DB(new PortData().AddRow("Port", "PortID", "P1", "PortName", "Yantian"));
            Consol rules = new Consol();
            Assert.Equal("SZM001", rules.NewConsolID("SZ"));
            // NewConsolID only previews the number, so NextConsolID takes the same SZM001, and the
            // next save receives SZM002.
            Assert.Equal("SZM001", rules.NextConsolID("SZ"));
            DataSet plain = new ConsolData().AddRow("Consol", "AgentID", "C1");
            Assert.True(rules.Update(plain));
            Assert.Equal("SZM002", plain.Row("Consol")["ConsolID"]);

            DataSet consol = new ConsolData().AddRow("Consol", "BranchID", "SZ", "ConsolStatusID", "Normal", "MasterBLNo", "MB-9", "POL", "P1");
            // The job's ConsolID is the placeholder "new". The combined Update links the job to
            // the consol's new ID SZM003, as the info read below shows.
            DataSet jobs = new JobData().AddRow("Job", "JobID", "J1", "ConsolID", "new");
            DataSet infos = new ConsolBalanceInfoData().AddRow("ConsolBalanceInfo", "BalanceDirectionID", "Income", "Amount", 100m, "CoagentID", "C1");
            infos.AddRow("ConsolBalanceInfo", "BalanceDirectionID", "Payout", "Amount", 5m);
            DataSet logs = new ConsolLogData().AddRow("ConsolLog", "Memo", "Booked");
            Assert.True(rules.Update(ref consol, ref jobs, ref infos, ref logs));
            DataSet info = rules.GetConsolInfoByConsolID("SZM003");
            Assert.Equal(8, info.Tables.Count);
            Assert.Equal("MB-9", info.Row("Consol")["MasterBLNo"]);
            Assert.Equal("J1", info.Row("Job")["JobID"]);
            // The sum is 100 + 5 = 105, because Income and Payout amounts are added here without
            // sign.
            Assert.Equal(105m, info.Tables["ConsolBalanceInfo"].Compute("Sum(Amount)", ""));
            Assert.Equal("SZM003", info.Row("ConsolLog")["ConsolID"]);

            consol.Row("Consol")["ConsolStatusID"] = "Disabled";
            infos = new ConsolBalance().GetConsolBalanceInfoByConsolID("SZM003");
            infos.Tables[0].Select("Amount=100")[0]["Amount"] = 120m;
            infos.Tables[0].Select("Amount=5")[0].Delete();
            // This log row is marked as already saved under an ID that is not in the database.
            // Deleting it makes the save throw DBConcurrencyException instead of returning false.
            logs = new ConsolLogData().AddRow("ConsolLog", "ConsolLogID", "gone");
            logs.AcceptChanges();
            logs.Tables[0].Rows[0].Delete();
            Assert.Throws<DBConcurrencyException>(() => rules.Update(ref consol, ref jobs, ref infos, ref logs));
            logs = new ConsolLogData();
            Assert.True(rules.Update(ref consol, ref jobs, ref infos, ref logs));
            DataTable balances = new ConsolBalance().GetConsolBalanceByCondition("WHERE ConsolID='SZM003'").Tables[0];
            DataRow balance = balances.Rows[0];
            Assert.Single(balances.Rows);
            // After the retry only the edited balance remains, with amount 120 and a
            // BalanceStatusID that follows the consol's Disabled status.
            Assert.Equal(new object[] { 120m, "Disabled" }, new[] { balance["Amount"], balance["BalanceStatusID"] });

            DataSet files = new ConsolFileData().AddRow("ConsolFile", "ConsolID", "SZM002", "FileNo", "F-77");
            new ConsolFile().Update(ref files);
            Assert.Equal("SZM003", rules.QueryConsol("MB-9", null).Row("Consol")["ConsolID"]);
            // SZM002 is found through its agent's short name ACME, although the consol itself
            // holds only the ID C1. In the same way, Yant matches the name of the POL port and
            // F-77 matches a consol file's number.
            Assert.Equal("SZM002", rules.QueryConsol("ACM", null).Row("Consol")["ConsolID"]);
            Assert.Equal("SZM003", rules.QueryConsol("Yant", "1=1").Row("Consol")["ConsolID"]);
            Assert.Equal("SZM002", rules.QueryConsol("F-77", null).Row("Consol")["ConsolID"]);
        }

        [Fact]
        public void ConsolFeesAreDispartedToJobsAndMerged()
        {
            // Debit numbers are the job ID itself and credit numbers add a leading C, which the
            // asserts below read as J1 and CJ2.
            TestRows.Templates("DebitNo", "^JOBIDSEQ^", "CreditNo", "C^JOBIDSEQ^");
            ConsolBalance rules = new ConsolBalance();
            DataSet fee = new ConsolBalanceData().AddRow("ConsolBalance", "ConsolID", "M1", "Amount", 300m);
            Assert.True(rules.Update(fee));
            DataSet parts = new JobBalanceData().AddRow("JobBalance", "ConsolBalanceID", "000001", "JobID", "J1", "Amount", 100m, "BalanceDirectionID", "Income");
            parts.AddRow("JobBalance", "ConsolBalanceID", "000001", "JobID", "J2", "Amount", 50m, "BalanceDirectionID", "Payout");
            Assert.True(rules.ConsolFeeDispart(parts));
            DataTable accounts = new Account().GetAccountByCondition("WHERE ConsolID='M1' ORDER BY AccountID").Tables["Account"];
            // The Income part for job J1 is billed under a debit number and the Payout part for J2
            // under a credit number, each on its own account.
            Assert.Equal(new object[] { "J1", "CJ2", 50m }, new[] { accounts.Rows[0]["InvoiceNo"], accounts.Rows[1]["InvoiceNo"], accounts.Rows[1]["AccountAmount"] });
            Assert.Equal("A000002", new JobBalance().GetJobBalanceByCondition("WHERE JobID='J2'").Row("JobBalance")["AccountID"]);

            new DBSync().UpdateDs2DB(new JobBalanceData().AddRow("JobBalance", "JobBalanceID", "9", "JobID", "J3", "Amount", 20m, "BalanceDirectionID", "Income"));
            DataSet merged = new ConsolBalanceData().AddRow("ConsolBalance", "ConsolID", "M1", "Amount", 120m, "AccountID", "A000001");
            DataSet ids = TestRows.Ids("1", "9");
            // The ID set names job balances 1 and 9. J3's balance, stored under ID 9, is expected
            // to move under the new consol fee 000002 and to be billed on a new account, A000003.
            Assert.True(rules.ConsolFeeMerge(merged, ids));
            Assert.Equal("A000003", new JobBalance().GetJobBalanceByCondition("WHERE JobID='J3' AND ConsolBalanceID='000002'").Row("JobBalance")["AccountID"]);

            DataTable infos = rules.GetConsolBalanceInfoByCondition("WHERE ConsolID='M1' ORDER BY ConsolBalanceID").Tables["ConsolBalanceInfo"];
            // The merged fee carries account A000001, whose invoice number J1 shows in its info
            // row, and both fees count as disparted.
            Assert.Equal(new object[] { true, DBNull.Value, true, "J1", false },
                new[] { infos.Rows[0]["IsDispart"], infos.Rows[0]["InvoiceNum"], infos.Rows[1]["IsDispart"], infos.Rows[1]["InvoiceNum"], infos.Rows[1]["IsSettled"] });

            CannotOpen();
            Assert.ThrowsAny<DbException>(() => rules.ConsolFeeDispart(new JobBalanceData()));
        }
    }
}
