/*
 * Checks DataHistory, whose view shows changed fields under configured display names and turns
 * code IDs into code-table text. It also checks that data history, exception logs, customer advice
 * and e-bookings get sequential IDs and can be found again.
 */
using System;
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class MessageTests : DatabaseTest
    {
        [Fact]
        public void HistoryViewShowsDisplayNamesAndCodeTexts()
        {
            CodeTableData statuses = new CodeTableData();
            // The two statuses get IDs CT000001 and CT000002, which the history rows below use as
            // old and new values.
            statuses.Tables["CodeTable"].Rows.Add(null, null, "开", "Open");
            statuses.Tables["CodeTable"].Rows.Add(null, null, "关", "Closed");
            new CodeTable().Update("JobStatus", statuses);
            DataHistoryConfigData configs = new DataHistoryConfigData();
            // JobStatusID is shown as "Status", and its values are looked up in CodeTable by ID to
            // give DefEN. Memo is shown as "Remark" with no lookup.
            configs.Tables["DataHistoryConfig"].Rows.Add(null, "Job", "JobStatusID", "Status", true, "CodeTable", "ID", "DefEN", null);
            configs.Tables["DataHistoryConfig"].Rows.Add(null, "Job", "Memo", "Remark", false, null, null, null, null);
            Assert.True(new DataHistoryConfig().Update(configs));
            DataHistory rules = new DataHistory();
            DataHistoryData history = new DataHistoryData();
            history.Tables["DataHistory"].Rows.Add(null, "Job", "J1", null, "JobStatusID", "CT000001", "CT000002", new DateTime(2024, 1, 2), null);
            history.Tables["DataHistory"].Rows.Add(null, "Job", "J1", null, "Memo", "a", "b", new DateTime(2024, 1, 1), null);
            history.Tables["DataHistory"].Rows.Add(null, "Job", "J2", null, "Memo", "c", "d", new DateTime(2024, 1, 3), null);
            Assert.True(rules.Update(history));

            // Only J1's rows come back, so the J2 row is filtered out by key.
            DataTable view = rules.GetDataHistoryView("Job", "J1", "").Tables["DataHistory"];
            Assert.Equal(2, view.Rows.Count);
            Assert.Equal(new object[] { "Status", "Open", "Closed" }, new[] { view.Rows[0]["ItemName"], view.Rows[0]["OldValue"], view.Rows[0]["NewValue"] });
            Assert.Equal(new object[] { "Remark", "a", "b" }, new[] { view.Rows[1]["ItemName"], view.Rows[1]["OldValue"], view.Rows[1]["NewValue"] });
            // The second config saved gets ID 000002 and is found with an empty search text plus a
            // filter.
            Assert.Equal("000002", new DataHistoryConfig().QueryDataHistoryConfig("", "ItemName='Memo'").Tables["DataHistoryConfig"].Rows[0]["DataHistoryConfigID"]);
        }

        [Fact]
        public void LogsBookingsAndAdvicesGetIDsAndAreFound()
        {
            OfficeTests.SavedAndFound(new DataHistoryData(), "000001", new DataHistory().Update, new DataHistory().GetDataHistoryByDataHistoryID, new DataHistory().QueryDataHistory);
            OfficeTests.SavedAndFound(new ExceptionLogData(), "000001", new ExceptionLog().Update, new ExceptionLog().GetExceptionLogByExceptionLogID, new ExceptionLog().QueryExceptionLog);
            // CustomerAdvice.Update takes its set by ref, so a lambda adapts it to the helper's
            // delegate.
            OfficeTests.SavedAndFound(new CustomerAdviceData(), "CA00001", d => new CustomerAdvice().Update(ref d), new CustomerAdvice().GetCustomerAdviceByCustomerAdviceID, new CustomerAdvice().QueryCustomerAdvice);

            EBooking rules = new EBooking();
            DataSet booking = new EBookingData();
            booking.Tables["EBooking"].Rows.Add(null, "Acme", "Ann", "13800000000", null);
            Assert.True(rules.Update(ref booking));
            booking.Tables["EBooking"].Rows.Add(null, "Zeta", null, null, null);
            // The second save only gives the newly added row its ID, 000002. The phone fragment
            // "1380" finds the first booking.
            Assert.True(rules.Update(booking));
            Assert.Equal("000001", rules.QueryEBooking("1380", null).Tables["EBooking"].Rows[0]["EBookingID"]);
            Assert.Equal("Zeta", rules.GetEBookingByEBookingID("000002").Tables["EBooking"].Rows[0]["CustomerName"]);
        }
    }
}
