/*
 * Tests the branch-side rules: machine authorisation, authorisation requests that notify
 * operators, and saving a branch with its coagent and child rows. AuthorizedMachine checks record
 * an unknown machine before denying it, and the machine is later allowed by setting IsAuthorized
 * and saving. Branch.Update saves the coagent, branch and child tables as one unit. The children
 * get the branch's ID plus generated IDs of their own, and a failure partway leaves none of them
 * stored.
 */
using System;
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class BranchTests : DatabaseTest
    {
        [Fact]
        public void UnknownMachineIsRecordedAndPassesOnlyOnceAuthorised()
        {
            AuthorizedMachine rules = new AuthorizedMachine();
            // An unknown processor ID is denied and also recorded. It takes AM00001, since CPU2
            // below gets AM00002.
            Assert.False(rules.CheckAuthorizedMachine("CPU1"));
            Assert.False(rules.CheckAuthorizedMachine("CPU2", "desk2", "10.0.0.2"));
            DataRow recorded = rules.GetAuthorizedMachineByAuthorizedMachineID("AM00002").Tables["AuthorizedMachine"].Rows[0];
            // The recorded row holds the processor ID and host name passed in, starts out
            // unauthorised and has a first login time.
            Assert.Equal(new object[] { "CPU2", false, "desk2" }, new[] { recorded["CPUProcessorId"], recorded["IsAuthorized"], recorded["HostName"] });
            Assert.NotEqual(DBNull.Value, recorded["FirstLoginTime"]);

            DataSet machine = rules.GetAuthorizedMachineByCondition("WHERE CPUProcessorId='CPU1'");
            // Authorising is just setting IsAuthorized on the stored row and saving it through
            // Update.
            machine.Tables["AuthorizedMachine"].Rows[0]["IsAuthorized"] = true;
            Assert.True(rules.Update(machine));
            Assert.True(rules.CheckAuthorizedMachine("CPU1"));
            // Both overloads now pass. The longer one also stores the IP it is given, which is
            // checked below.
            Assert.True(rules.CheckAuthorizedMachine("CPU1", "desk1", "10.0.0.1"));
            // CPU2 stays denied, so authorising one machine affects no other.
            Assert.False(rules.CheckAuthorizedMachine("CPU2", "desk2", "10.0.0.2"));
            Assert.Equal("10.0.0.1", rules.QueryAuthorizedMachine("AM00001", null).Tables["AuthorizedMachine"].Rows[0]["LastAccessIP"]);
            // An empty condition returns every row, and there are still only two. Checking a known
            // processor again therefore does not record it again.
            Assert.Equal(2, rules.GetAuthorizedMachineByCondition("").Tables["AuthorizedMachine"].Rows.Count);
        }

        [Fact]
        public void ApplicationIsRecordedAndNoticedToCurrentHoldersOfMH43()
        {
            DataSet role = new RoleData();
            // One role granted MH43 is saved first. As the first role it is expected to get
            // R00001, which both operators below are given.
            role.Tables["Role"].Rows.Add(null, null, "Admin", null, null, null);
            DataSet defs = new RoleDefData();
            defs.Tables["RoleDef"].Rows.Add(null, null, "MH43");
            new Role().Update(ref role, ref defs);
            // alice has a null in the fifth operator column and carol has yesterday's date there.
            // Only alice is expected to get the notice, so carol does not count as a current
            // holder.
            foreach (object[] op in new[] { new object[] { "alice", null }, new object[] { "carol", DateTime.Now.AddDays(-1) } })
            {
                OperatorData data = new OperatorData();
                data.Tables["Operator"].Rows.Add(op[0], null, null, null, op[1], null);
                OperatorRoleData roles = new OperatorRoleData();
                roles.Tables["OperatorRole"].Rows.Add(null, null, "R00001", null);
                new Operator().Update(data, roles, new OperatorDefaultWindowData());
            }
            AuthorizedMachine rules = new AuthorizedMachine();
            // The machine is recorded first because ApplyAuthorize returns false for an unrecorded
            // one, as CPU9 shows below.
            rules.CheckAuthorizedMachine("CPU1");

            Assert.True(rules.ApplyAuthorize("CPU1", "Acme", "Ann", "123", "ann@msn"));
            // The company name from the request is written to the machine's row.
            Assert.Equal("Acme", rules.GetAuthorizedMachineByAuthorizedMachineID("AM00001").Tables["AuthorizedMachine"].Rows[0]["CompanyName"]);
            DataRow notice = ((DataRow)Assert.Single(new Notice().GetNoticeByCondition("").Tables["Notice"].Rows));
            // The notice names the operator and carries the processor ID in Attribute1.
            Assert.Equal(new object[] { "alice", "CPU1" }, new[] { notice["OperatorID"], notice["Attribute1"] });
            Assert.False(rules.ApplyAuthorize("CPU9", "Acme", "Ann", "123", "ann@msn"));
        }

        [Fact]
        public void BranchIsSavedWithItsCoagentBanksPropertiesAndVoucherConfigs()
        {
            Branch rules = new Branch();
            DataSet coagent = new CoagentData();
            coagent.Tables["Coagent"].Rows.Add(null, "DormeVan SZ", null, null, null);
            DataSet branch = new BranchData();
            // The branch's second value is left null. The GZ check below shows it is filled with
            // the coagent saved in the same call.
            branch.Tables["Branch"].Rows.Add("SZ", null, "SZ", "Shenzhen");
            DataSet banks = new BranchBankData();
            // Child rows leave their IDs and branch IDs null, and the reads by SZ below show both
            // are filled on save.
            banks.Tables["BranchBank"].Rows.Add(null, null, "BOC");
            DataSet properties = new BranchPropertyData();
            properties.Tables["BranchProperty"].Rows.Add(null, null);
            DataSet configs = new BranchVoucherConfigData();
            configs.Tables["BranchVoucherConfig"].Rows.Add(null, null);
            Assert.True(rules.Update(coagent, branch, banks, properties, configs));

            Assert.Equal("DormeVan SZ", rules.GetCoagentByBranchID("SZ").Tables["Coagent"].Rows[0]["CoagentNameEN"]);
            Assert.Equal("BB0001", rules.GetBranchBankByBranchID("SZ").Tables["BranchBank"].Rows[0]["BranchBankID"]);
            Assert.Equal("BP0001", rules.GetBranchPropertyByBranchID("SZ").Tables["BranchProperty"].Rows[0]["BranchPropertyID"]);
            // Bank, property and voucher config IDs use different formats, and each starts at its
            // first number.
            Assert.Equal("000001", rules.GetBranchVoucherConfigByBranchID("SZ").Tables["BranchVoucherConfig"].Rows[0]["BranchVoucherConfigID"]);
            // VerifyBranchID is true only for an unused ID: SZ is now taken and GZ is not.
            Assert.False(rules.VerifyBranchID("SZ"));
            Assert.True(rules.VerifyBranchID("GZ"));

            DataSet other = new CoagentData();
            other.Tables["Coagent"].Rows.Add(null, "DormeVan GZ", null, null, null);
            DataSet gz = new BranchData();
            gz.Tables["Branch"].Rows.Add("GZ", null, "SZ", "Guangzhou");
            DataSet gzBanks = new BranchBankData();
            gzBanks.Tables["BranchBank"].Rows.Add(null, null, "ICBC");
            // This overload takes no voucher configs. The second coagent gets C00002, and the GZ
            // branch is linked to it.
            Assert.True(rules.Update(other, gz, gzBanks, new BranchPropertyData()));
            Assert.Equal("C00002", rules.QueryBranch("Guang", null).Tables["Branch"].Rows[0]["CoagentID"]);
            // gz is reused after the save, so its row now counts as stored. Editing it makes
            // Update change that row rather than insert a new one.
            gz.Tables["Branch"].Rows[0]["Memo"] = "Canton";
            Assert.True(rules.Update(gz));
            Assert.Equal("Canton", rules.GetBranchByBranchID("GZ").Tables["Branch"].Rows[0]["Memo"]);
        }

        [Fact]
        public void BranchUpdateThatFailsSavesNeitherCoagentNorBanks()
        {
            Branch rules = new Branch();
            DataSet branch = new BranchData();
            branch.Tables["Branch"].Rows.Add("SZ", null, null, null);
            // Branch SZ is stored first, so the second save of the same ID below fails.
            rules.Update(branch);

            DataSet coagent = new CoagentData();
            coagent.Tables["Coagent"].Rows.Add(null, "Again", null, null, null);
            DataSet again = new BranchData();
            again.Tables["Branch"].Rows.Add("SZ", null, null, null);
            DataSet banks = new BranchBankData();
            banks.Tables["BranchBank"].Rows.Add(null, null, "BOC");
            // The clashing branch makes Update return false rather than throw.
            Assert.False(rules.Update(coagent, again, banks, new BranchPropertyData(), new BranchVoucherConfigData()));
            // The coagent and bank from the same call are not stored either, so the whole call is
            // rolled back as one transaction.
            Assert.Empty(new Coagent().GetCoagentByCondition("").Tables["Coagent"].Rows);
            Assert.Empty(rules.GetBranchBankByCondition("").Tables["BranchBank"].Rows);
        }

        [Fact]
        public void BanksFeeTypesAndAccountFundsGetIDsAndAreFound()
        {
            // OfficeTests.SavedAndFound is given a fresh data set, the first ID the rule should
            // generate, and the rule's update, by-ID and query methods.
            OfficeTests.SavedAndFound(new BranchBankData(), "BB0001", new BranchBank().Update, new BranchBank().GetBranchBankByBranchBankID, new BranchBank().QueryBranchBank);
            OfficeTests.SavedAndFound(new CFeeTypeData(), "000001", new CFeeType().Update, new CFeeType().GetCFeeTypeByCFeeTypeID, new CFeeType().QueryCFeeType);
            OfficeTests.SavedAndFound(new AccountFundData(), "AF000001", new AccountFund().Update, new AccountFund().GetAccountFundByAccountFundID, new AccountFund().QueryAccountFund);
        }
    }
}
