/*
 * Checks the administration rules end to end: roles with their definitions and security objects,
 * operators with roles, default windows and password checks, online sessions and notices. Rows are
 * often added positionally, so values follow each DataSet's column order, and null IDs are left
 * for the rules to number. Two tests end with CannotOpen and expect the save to return false.
 */
using System;
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class AdministrationTests : DatabaseTest
    {
        [Fact]
        public void RoleIsSavedWithItsDefinitionsAndFoundWithItsSecurityObjects()
        {
            SecuObjData secuObjs = new SecuObjData();
            secuObjs.Tables["SecuObj"].Rows.Add("MH43");
            secuObjs.Tables["SecuObj"].Rows.Add("MH44");
            // The security objects are written straight through DBSync.UpdateDs2DB, so the RoleDef
            // row below can refer to MH43.
            new DBSync().UpdateDs2DB(secuObjs);
            Role rules = new Role();
            DataSet role = new RoleData();
            // The null RoleID is numbered on save, giving R00001, and the RoleDef row becomes
            // RD0001.
            role.Tables["Role"].Rows.Add(null, "文员", "Clerk", null, "Front desk", null);
            DataSet defs = new RoleDefData();
            defs.Tables["RoleDef"].Rows.Add(null, null, "MH43");
            Assert.True(rules.Update(ref role, ref defs));

            Assert.Equal("Clerk", rules.GetRoleByRoleID("R00001").Tables["Role"].Rows[0]["RoleNameEN"]);
            Assert.Equal("RD0001", rules.GetRoleDefByRoleID("R00001").Tables["RoleDef"].Rows[0]["RoleDefID"]);
            DataTable objs = rules.GetSecuObjByRoleID("R00001").Tables["SecuObj"];
            Assert.Equal("MH43", ((DataRow)Assert.Single(objs.Rows))["SecuObjID"]);
            // QueryRole finds the role by text in the row, here "Front desk". Its second argument
            // adds a condition, and RoleID='R9' leaves nothing.
            Assert.Single(rules.QueryRole("desk", null).Tables["Role"].Rows);
            Assert.Empty(rules.QueryRole("desk", "RoleID='R9'").Tables["Role"].Rows);

            CannotOpen();
            Assert.False(rules.Update(ref role, ref defs));
        }

        [Fact]
        public void RoleUpdateThatFailsSavesNoDefinition()
        {
            Role rules = new Role();
            DataSet role = new RoleData();
            role.Tables["Role"].Rows.Add(null, null, "Clerk", null, null, null);
            DataSet defs = new RoleDefData();
            rules.Update(ref role, ref defs);
            // The role is deleted behind the DataSet's back, so the later save of the modified row
            // has nothing to update.
            new DBSync().ExecSqlCommand("DELETE FROM Role");

            role.Tables["Role"].Rows[0]["Memo"] = "gone meanwhile";
            defs.Tables["RoleDef"].Rows.Add(null, null, "MH43");
            // The failed save must also leave out the RoleDef added in the same call.
            Assert.False(rules.Update(ref role, ref defs));
            Assert.Empty(rules.GetRoleDefByCondition("").Tables["RoleDef"].Rows);
        }

        [Fact]
        public void OperatorIsSavedWithRolesAndWindowsAndVerified()
        {
            OperatorData op = new OperatorData();
            // The stored password is a hash of the salt followed by the password, and the salt is
            // kept in its own column.
            op.Tables["Operator"].Rows.Add("alice", GHelper.HashString("salt" + "secret"), "salt", "B1", null, "night shift");
            OperatorRoleData roles = new OperatorRoleData();
            roles.Tables["OperatorRole"].Rows.Add(null, null, "R00001", null);
            OperatorDefaultWindowData windows = new OperatorDefaultWindowData();
            windows.Tables["OperatorDefaultWindow"].Rows.Add(null, "JobList");
            Operator rules = new Operator();
            Assert.True(rules.Update(op, roles, windows));

            Assert.True(rules.VerifyAccount("alice", "secret"));
            Assert.False(rules.VerifyAccount("alice", "wrong"));
            Assert.False(rules.VerifyAccount("bob", "secret"));
            // VerifyOpertorID answers true for an ID not yet taken, so the existing alice gives
            // false and bob gives true.
            Assert.False(rules.VerifyOpertorID("alice"));
            Assert.True(rules.VerifyOpertorID("bob"));
            DataRow role = (DataRow)Assert.Single(rules.GetOperatorRoleByOperatorID("alice").Tables["OperatorRole"].Rows);
            // The role row's null ID is numbered OR0001, while the row added next keeps its
            // explicit ID OR9.
            Assert.Equal("OR0001", role["OperatorRoleID"]);
            Assert.Single(rules.QueryOperator("night", null).Tables["Operator"].Rows);

            OperatorRoleData more = new OperatorRoleData();
            more.Tables["OperatorRole"].Rows.Add("OR9", "alice", "R00002", "acting");
            Assert.True(new OperatorRole().Update(more));
            Assert.Equal("R00002", new OperatorRole().QueryOperatorRole("acting", null).Tables["OperatorRole"].Rows[0]["RoleID"]);
            OperatorDefaultWindow windowRules = new OperatorDefaultWindow();
            DataSet window = windowRules.GetOperatorDefaultWindowByOperatorDefaultWindowID("000001");
            // The row added beside window 000001 is numbered 000002, and its second value lands in
            // the Memo column.
            window.Tables["OperatorDefaultWindow"].Rows.Add(null, "FundList");
            Assert.True(windowRules.Update(window));
            Assert.Equal("FundList", windowRules.GetOperatorDefaultWindowByOperatorDefaultWindowID("000002").Tables["OperatorDefaultWindow"].Rows[0]["Memo"]);

            CannotOpen();
            Assert.False(rules.Update(op, roles, windows));
        }

        [Fact]
        public void OnlineSessionsAreRecentAndNotLoggedOut()
        {
            Session rules = new Session();
            SessionData sessions = new SessionData();
            DateTime now = DateTime.Now;
            // NextSessionID gives a new ID on each call, starting at S000001. The fourth session
            // is already logged out.
            sessions.Tables["Session"].Rows.Add(rules.NextSessionID(), now.AddMinutes(-5), null);
            sessions.Tables["Session"].Rows.Add(rules.NextSessionID(), now.AddMinutes(-15), null);
            sessions.Tables["Session"].Rows.Add(rules.NextSessionID(), now.AddMinutes(-30), null);
            sessions.Tables["Session"].Rows.Add(rules.NextSessionID(), now.AddMinutes(-1), now);
            Assert.True(rules.Update(sessions));

            // Sessions seen 5 and 15 minutes ago count as online, but the 30-minute one and the
            // logged-out one do not, so the cutoff lies between 15 and 30 minutes.
            Assert.Equal(2, rules.GetSessionOnline().Tables["Session"].Rows.Count);
            Assert.Equal(1, rules.GetSessionCountOnline());
            // Among sessions not logged out, the most recent, S000001 at five minutes ago, sorts
            // first.
            Assert.Equal("S000001", rules.GetSessionByCondition("WHERE LogoutTime IS NULL ORDER BY LastAccessTime DESC").Tables["Session"].Rows[0]["SessionID"]);
        }

        [Fact]
        public void NoticesReachOperatorOrBranchUntilProcessed()
        {
            Notice rules = new Notice();
            // The first notice goes to operator alice with no branch and the second to branch B1.
            // The third goes to carol in B2, which alice in B1 must not see.
            Assert.True(rules.NewNotice("alice", "", "Normal", "Hello", "Read me", "", "", "", "", true, "bob"));
            Assert.True(rules.NewNotice("", "B1", "Normal", "Branch", "", "x", "", "", "", false, ""));
            rules.NewNotice("carol", "B2", "Normal", "Other", "", "", "", "", "", false, "");

            DataTable notices = rules.GetNotices("alice", "B1").Tables["Notice"];
            Assert.Equal(2, notices.Rows.Count);
            DataRow first = rules.GetNoticeByNoticeID("N000001").Tables["Notice"].Rows[0];
            Assert.Equal(true, first["IsNeedGrand"]);
            // An empty branch argument is stored as DBNull, not as empty text.
            Assert.Equal(DBNull.Value, first["BranchID"]);
            Assert.True(rules.ProcessNotice("N000001"));
            Assert.Equal("Processed", rules.GetNoticeByNoticeID("N000001").Tables["Notice"].Rows[0]["NoticeStatusID"]);
            // Once processed, a notice drops out of GetNotices, leaving only the branch notice.
            Assert.Single(rules.GetNotices("alice", "B1").Tables["Notice"].Rows);
            Assert.False(rules.ProcessNotice("N9"));
        }
    }
}
