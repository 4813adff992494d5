/*
 * Checks the sales business rules against the test database: each entity's Update must assign
 * sequential IDs to new rows, and its get-by-ID, get-by-condition and query methods must find them
 * again. Master-detail Update overloads must stamp the details with the master's new ID. They must
 * also save nothing when any detail row fails, either by returning false or by throwing
 * DBConcurrencyException, depending on the entity. Rows builds new rows with only a memo, Stale
 * builds a detail row that cannot be saved, and Check runs the same five lookups on any entity.
 */
using System;
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class SalesTests : DatabaseTest
    {
        /// <summary>
        /// Builds a typed DataSet of T with one new row per memo; an empty memo list gives an empty
        /// but correctly shaped set.
        /// </summary>
        private static T Rows<T>(params string[] memos) where T : DataSet, new()
        {
            T data = new T();
            foreach (string memo in memos)
            {
                // Fills only the first two columns: a null ID so that Update assigns one, and the
                // memo. This relies on every table used here having its ID first and Memo second.
                data.Tables[0].Rows.Add(null, memo);
            }
            return data;
        }

        /// <summary>
        /// Appends a row keyed 999999 and returns the same DataSet, so the caller can add a row
        /// that must fail to any detail set.
        /// </summary>
        private static DataSet Stale(DataSet data)
        {
            DataRow row = data.Tables[0].Rows.Add("999999");
            // AcceptChanges makes the row look already stored, so the Memo change below marks it
            // Modified. An adapter update of it then matches no database row, which ADO.NET
            // reports as DBConcurrencyException.
            row.AcceptChanges();
            row["Memo"] = "stale";
            return data;
        }

        private static object Memo(DataSet data)
        {
            return data.Tables[0].Rows[0]["Memo"];
        }

        /// <summary>
        /// Takes an entity's three lookup methods as delegates, together with the ID and memo that
        /// its last save should have produced.
        /// </summary>
        private static void Check(Func<string, DataSet> byID, Func<string, DataSet> byCondition, Func<string, string, DataSet> query, string id, string memo)
        {
            Assert.Equal(memo, Memo(byID(id)));
            // Column 0 of every entity table is its ID, so the condition lookup on the memo must
            // return the expected ID.
            Assert.Equal(id, byCondition("WHERE Memo='" + memo + "'").Tables[0].Rows[0][0]);
            // The query's first argument is free text, here the memo, and a null filter means no
            // extra condition. Exactly one row may match.
            Assert.Equal(id, Assert.Single(query(memo, null).Tables[0].Select())[0]);
            Assert.Single(query(id, "Memo='" + memo + "'").Tables[0].Select());
            // The same text with a filter that contradicts the memo must return nothing, which
            // shows that the filter is applied on top of the text.
            Assert.Empty(query(id, "Memo='other'").Tables[0].Select());
        }

        [Fact]
        public void CluesContractsAndActivitiesGetIDs()
        {
            SClue clue = new SClue();
            DataSet clues = Rows<SClueData>("Hot lead", "Cold lead");
            // Two new clues get 000001 and 000002 in row order, so "Cold lead" is 000002.
            Assert.True(clue.Update(ref clues));
            Check(clue.GetSClueBySClueID, clue.GetSClueByCondition, clue.QuerySClue, "000002", "Cold lead");
            // The VSClue view must show the saved clue under the same ID.
            Assert.Equal("Hot lead", Memo(new VSClue().GetVSClueByCondition("WHERE SClueID='000001'")));

            SContract contract = new SContract();
            Assert.True(contract.Update(Rows<SContractData>("Frame deal")));
            Check(contract.GetSContractBySContractID, contract.GetSContractByCondition, contract.QuerySContract, "000001", "Frame deal");

            SCustomerActivity activity = new SCustomerActivity();
            DataSet activities = Rows<SCustomerActivityData>("Lunch");
            Assert.True(activity.Update(ref activities));
            // Update and Update2 draw from one sequence: "Lunch" takes 000001 and "Visit" takes
            // 000002.
            Assert.True(activity.Update2(Rows<SCustomerActivityData>("Visit")));
            Check(activity.GetSCustomerActivityBySCustomerActivityID, activity.GetSCustomerActivityByCondition, activity.QuerySCustomerActivity, "000002", "Visit");
        }

        [Fact]
        public void CustomerUpdateFilesContactsUnderTheNewCustomerOrSavesNothing()
        {
            SCustomer customer = new SCustomer();
            SCustomerContact contact = new SCustomerContact();
            DataSet customers = Rows<SCustomerData>("Acme");
            DataSet contacts = Rows<SCustomerContactData>("Ann", "Bob");
            // Saving the customer with its contacts files both contacts under the customer's new
            // ID 000001.
            Assert.True(customer.Update(ref customers, ref contacts));
            Assert.Equal(2, contact.GetSCustomerContactByCondition("WHERE SCustomerID='000001'").Tables[0].Rows.Count);
            // Deleting a contact in the ref set and saving again must remove it from the database,
            // leaving one contact.
            contacts.Tables[0].Rows[1].Delete();
            Assert.True(customer.Update(ref customers, ref contacts));
            Assert.Single(contact.GetSCustomerContactByCondition("WHERE SCustomerID='000001'").Tables[0].Rows);
            Check(customer.GetSCustomerBySCustomerID, customer.GetSCustomerByCondition, customer.QuerySCustomer, "000001", "Acme");
            // A contact saved alone continues the contact sequence after the two earlier contacts,
            // so it gets 000003.
            Assert.True(contact.Update(Rows<SCustomerContactData>("Cy")));
            Check(contact.GetSCustomerContactBySCustomerContactID, contact.GetSCustomerContactByCondition, contact.QuerySCustomerContact, "000003", "Cy");
            // Update2 saves the customer without contacts; "Bolt" becomes 000002 and shows in the
            // VSCustomer view.
            Assert.True(customer.Update2(Rows<SCustomerData>("Bolt")));
            Assert.Equal("Bolt", Memo(new VSCustomer().GetVSCustomerByCondition("WHERE SCustomerID='000002'")));

            customers = Rows<SCustomerData>("Failing");
            contacts = Stale(Rows<SCustomerContactData>());
            // The stale contact makes the save fail with false, and the new customer "Failing"
            // must not have been stored either.
            Assert.False(customer.Update(ref customers, ref contacts));
            Assert.Empty(customer.QuerySCustomer("Failing", null).Tables[0].Rows);
            // The still-unsaved "Failing" row is retried with no contacts and now succeeds.
            contacts = Rows<SCustomerContactData>();
            Assert.True(customer.Update(ref customers, ref contacts));
            Assert.Single(customer.QuerySCustomer("Failing", null).Tables[0].Rows);

            CannotOpen();
            // This overload returns false when the connection fails, instead of throwing.
            Assert.False(customer.Update(ref customers, ref contacts));
        }

        [Fact]
        public void DestinationFeeUpdateLinksItsDetailOrSavesNothing()
        {
            SDestinationFee fee = new SDestinationFee();
            SDestinationFeeDetail detail = new SDestinationFeeDetail();
            DataSet fees = Rows<SDestinationFeeData>("Rotterdam fee");
            DataSet details = Rows<SDestinationFeeDetailData>("THC");
            // The fee and its detail share one Destination value before saving.
            fees.Tables[0].Rows[0]["Destination"] = details.Tables[0].Rows[0]["Destination"] = "Rotterdam";
            Assert.True(fee.Update(fees, details));
            Check(fee.GetSDestinationFeeBySDestinationFeeID, fee.GetSDestinationFeeByCondition, fee.QuerySDestinationFee, "000001", "Rotterdam fee");
            // After saving, the detail carries the fee's new ID 000001 as its SDestinationFeeID.
            Assert.Equal("000001", detail.GetSDestinationFeeDetailBySDestinationFeeDetailID("000001").Tables[0].Rows[0]["SDestinationFeeID"]);
            // A detail saved alone continues the detail sequence and gets 000002.
            Assert.True(detail.Update(Rows<SDestinationFeeDetailData>("BAF")));
            Check(detail.GetSDestinationFeeDetailBySDestinationFeeDetailID, detail.GetSDestinationFeeDetailByCondition, detail.QuerySDestinationFeeDetail, "000002", "BAF");

            fees = Rows<SDestinationFeeData>("Hamburg fee");
            details = Stale(Rows<SDestinationFeeDetailData>("CAF"));
            fees.Tables[0].Rows[0]["Destination"] = details.Tables[0].Rows[0]["Destination"] = "Hamburg";
            // The stale row in the details rolls back the whole save: neither the Hamburg fee nor
            // the new CAF detail may be found.
            Assert.False(fee.Update(fees, details));
            Assert.Empty(fee.QuerySDestinationFee("Hamburg", null).Tables[0].Rows);
            Assert.Empty(detail.QuerySDestinationFeeDetail("CAF", null).Tables[0].Rows);

            CannotOpen();
            Assert.False(fee.Update(new SDestinationFeeData(), new SDestinationFeeDetailData()));
        }

        [Fact]
        public void AddOnFeeUpdateSavesSeaRateAddOnFeesOrNothing()
        {
            SAddOnFee addOn = new SAddOnFee();
            DataSet seaFees = Rows<SRateSeaAddOnFeeData>("BAF on rate");
            // A sea-rate add-on fee given an explicit ID keeps it, so it is found again under R1.
            seaFees.Tables[0].Rows[0]["SRateSeaAddOnFeeID"] = "R1";
            Assert.True(addOn.Update(Rows<SAddOnFeeData>("BAF"), seaFees));
            Assert.Equal("BAF on rate", Memo(new SRateSeaAddOnFee().GetSRateSeaAddOnFeeBySRateSeaAddOnFeeID("R1")));
            DataSet fees = Rows<SAddOnFeeData>("CAF");
            // Update2 continues the add-on fee sequence after "BAF", so "CAF" is expected as
            // AF000002, with the AF prefix.
            Assert.True(addOn.Update2(ref fees));
            Check(addOn.GetSAddOnFeeBySAddOnFeeID, addOn.GetSAddOnFeeByCondition, addOn.QuerySAddOnFee, "AF000002", "CAF");

            // A stale sea-rate row makes the combined save return false and leaves the "PSS"
            // add-on fee unsaved.
            Assert.False(addOn.Update(Rows<SAddOnFeeData>("PSS"), Stale(Rows<SRateSeaAddOnFeeData>())));
            Assert.Empty(addOn.QuerySAddOnFee("PSS", null).Tables[0].Rows);

            CannotOpen();
            Assert.False(addOn.Update(new SAddOnFeeData(), new SRateSeaAddOnFeeData()));
        }

        [Fact]
        public void FreightApplicationSavesDetailsAndContentsOrNothing()
        {
            SFreightApply apply = new SFreightApply();
            DataSet applies = Rows<SFreightApplyData>("Apply A");
            DataSet details = Rows<SFreightApplyDetailData>("Twenty GP");
            // Saves one application together with its detail and two contents; the contents set is
            // passed by value.
            Assert.True(apply.Update(ref applies, ref details, Rows<SFreightApplyContentData>("Shoes", "Bags")));
            // GetSFreightApplyInfo returns one DataSet holding three named tables, which are the
            // master, its details and its contents.
            DataSet info = apply.GetSFreightApplyInfo("000001");
            Assert.Equal("Apply A", info.Tables["SFreightApply"].Rows[0]["Memo"]);
            Assert.Equal("000001", info.Tables["SFreightApplyDetail"].Rows[0]["SFreightApplyID"]);
            Assert.Equal(2, info.Tables["SFreightApplyContent"].Rows.Count);
            Check(apply.GetSFreightApplyBySFreightApplyID, apply.GetSFreightApplyByCondition, apply.QuerySFreightApply, "000001", "Apply A");

            SFreightApplyDetail detail = new SFreightApplyDetail();
            Assert.True(detail.Update(Rows<SFreightApplyDetailData>("Forty HQ")));
            Check(detail.GetSFreightApplyDetailBySFreightApplyDetailID, detail.GetSFreightApplyDetailByCondition, detail.QuerySFreightApplyDetail, "000002", "Forty HQ");
            SFreightApplyContent content = new SFreightApplyContent();
            Assert.True(content.Update(Rows<SFreightApplyContentData>("Toys")));
            // Contents continue after "Shoes" and "Bags", so "Toys" is 000003.
            Check(content.GetSFreightApplyContentBySFreightApplyContentID, content.GetSFreightApplyContentByCondition, content.QuerySFreightApplyContent, "000003", "Toys");
            SFreightIssue issue = new SFreightIssue();
            Assert.True(issue.Update(Rows<SFreightIssueData>("Late")));
            Check(issue.GetSFreightIssueBySFreightIssueID, issue.GetSFreightIssueByCondition, issue.QuerySFreightIssue, "000001", "Late");

            applies = Rows<SFreightApplyData>("Apply B");
            details = Stale(Rows<SFreightApplyDetailData>());
            // Unlike the customer and fee overloads, this Update lets the DBConcurrencyException
            // escape, and "Apply B" must still be absent.
            Assert.Throws<DBConcurrencyException>(() => apply.Update(ref applies, ref details, Rows<SFreightApplyContentData>()));
            Assert.Empty(apply.QuerySFreightApply("Apply B", null).Tables[0].Rows);
        }

        [Fact]
        public void ServiceRequestSavesLogsOrNothingAndViewsFindIt()
        {
            SRO sro = new SRO();
            DataSet ros = Rows<SROData>("Reefer check");
            DataSet logs = Rows<SROLogData>("Opened", "Called");
            Assert.True(sro.Update(ref ros, ref logs));
            // Service requests use their own RT-prefixed sequence: the first is RT0001, and both
            // logs are filed under it.
            DataSet info = sro.GetSROInfoBySROID("RT0001");
            Assert.Equal("Reefer check", info.Tables["SRO"].Rows[0]["Memo"]);
            Assert.Equal("RT0001", info.Tables["SROLog"].Rows[1]["SROID"]);
            // The non-ref overload saves a request without logs and continues the sequence at
            // RT0002.
            Assert.True(sro.Update(Rows<SROData>("Seal swap")));
            Check(sro.GetSROBySROID, sro.GetSROByCondition, sro.QuerySRO, "RT0002", "Seal swap");
            SROLog log = new SROLog();
            Assert.True(log.Update(Rows<SROLogData>("Closed")));
            // Logs continue after the two saved with RT0001, so "Closed" is 000003.
            Check(log.GetSROLogBySROLogID, log.GetSROLogByCondition, log.QuerySROLog, "000003", "Closed");
            SResource resource = new SResource();
            Assert.True(resource.Update(Rows<SResourceData>("Truck")));
            Check(resource.GetSResourceBySResourceID, resource.GetSResourceByCondition, resource.QuerySResource, "000001", "Truck");

            VSRO view = new VSRO();
            Assert.Equal("Seal swap", Memo(view.GetVSROByCondition("WHERE SROID='RT0002'")));
            DataSet ids = new DataSet();
            // GetVSROByDSID reads the IDs to fetch from a table named "ID" with a column "ID".
            ids.Tables.Add("ID").Columns.Add("ID");
            ids.Tables["ID"].Rows.Add("RT0002");
            ids.Tables["ID"].Rows.Add("RT0001");
            // IDs are given as RT0002 then RT0001, and the second returned row is expected to be
            // RT0001.
            Assert.Equal("Reefer check", view.GetVSROByDSID(ids).Tables["VSRO"].Rows[1]["Memo"]);
            // Both saved requests are expected from this query.
            Assert.Equal(2, view.QueryVSRO("x", null).Tables["VSRO"].Rows.Count);

            ros = Rows<SROData>("Broken");
            logs = Stale(Rows<SROLogData>());
            // Here too the stale log surfaces as DBConcurrencyException, and "Broken" is not
            // saved.
            Assert.Throws<DBConcurrencyException>(() => sro.Update(ref ros, ref logs));
            Assert.Empty(sro.QuerySRO("Broken", null).Tables[0].Rows);
        }

        [Fact]
        public void MissionsOpportunitiesAndPlansGetIDs()
        {
            SMission mission = new SMission();
            DataSet missions = Rows<SMissionData>("Call round");
            Assert.True(mission.Update(ref missions));
            // Each entity has its own sequence, so missions, plans and opportunities all start at
            // 000001.
            Check(mission.GetSMissionBySMissionID, mission.GetSMissionByCondition, mission.QuerySMission, "000001", "Call round");
            SPlans plans = new SPlans();
            DataSet plan = Rows<SPlansData>("Q3 plan");
            Assert.True(plans.Update(ref plan));
            Check(plans.GetSPlansBySPlansID, plans.GetSPlansByCondition, plans.QuerySPlans, "000001", "Q3 plan");
            SOpportunity opportunity = new SOpportunity();
            DataSet opportunities = Rows<SOpportunityData>("Big deal", "Small deal");
            Assert.True(opportunity.Update(ref opportunities));
            Check(opportunity.GetSOpportunityBySOpportunityID, opportunity.GetSOpportunityByCondition, opportunity.QuerySOpportunity, "000002", "Small deal");

            VSOpportunity view = new VSOpportunity();
            Assert.Equal("Big deal", Memo(view.GetVSOpportunityByCondition("WHERE SOpportunityID='000001'")));
            DataSet ids = new DataSet();
            ids.Tables.Add("ID").Columns.Add("ID");
            ids.Tables["ID"].Rows.Add("000002");
            // The ID-list lookup with only 000002 returns "Small deal".
            Assert.Equal("Small deal", Memo(view.GetVSOpportunityByDSID(ids)));
            Assert.Equal(2, view.QueryVSOpportunity("x", null).Tables[0].Rows.Count);
        }

        [Fact]
        public void QuoteUpdate2SavesAddOnFeesOrNothing()
        {
            SQuote quote = new SQuote();
            DataSet quotes = Rows<SQuoteData>("Quote RTM");
            Assert.True(quote.Update(quotes));
            quotes.Tables[0].Rows[0]["Memo"] = "Quote HAM";
            DataSet fees = Rows<SQuoteAddOnFeeData>("THC");
            // Update2 saves the changed quote memo together with a new add-on fee.
            Assert.True(quote.Update2(quotes, ref fees));
            Check(quote.GetSQuoteBySQuoteID, quote.GetSQuoteByCondition, quote.QuerySQuote, "000001", "Quote HAM");
            SQuoteAddOnFee fee = new SQuoteAddOnFee();
            Assert.True(fee.Update(Rows<SQuoteAddOnFeeData>("DOC")));
            // "THC" took fee ID 000001, so "DOC" is 000002.
            Check(fee.GetSQuoteAddOnFeeBySQuoteAddOnFeeID, fee.GetSQuoteAddOnFeeByCondition, fee.QuerySQuoteAddOnFee, "000002", "DOC");
            SRateLCL lcl = new SRateLCL();
            DataSet rates = Rows<SRateLCLData>("LCL RTM");
            Assert.True(lcl.Update(ref rates));
            Check(lcl.GetSRateLCLBySRateLCLID, lcl.GetSRateLCLByCondition, lcl.QuerySRateLCL, "000001", "LCL RTM");

            quotes.Tables[0].Rows[0]["Memo"] = "Quote NYC";
            fees = Stale(Rows<SQuoteAddOnFeeData>());
            // The stale fee makes Update2 return false, and the memo change "Quote NYC" is undone,
            // leaving "Quote HAM" stored.
            Assert.False(quote.Update2(quotes, ref fees));
            Assert.Equal("Quote HAM", Memo(quote.GetSQuoteBySQuoteID("000001")));

            CannotOpen();
            fees = new SQuoteAddOnFeeData();
            // With no connection this overload also returns false rather than throwing.
            Assert.False(quote.Update2(quotes, ref fees));
        }

        [Fact]
        public void SeaRateUpdatesLinkDetailsAndAddOnFeesOrSaveNothing()
        {
            SRateSea rate = new SRateSea();
            SRateSeaAddOnFee fee = new SRateSeaAddOnFee();
            DataSet rates = Rows<SRateSeaData>("SH RTM");
            Assert.True(rate.Update(rates));
            rates.Tables[0].Rows[0]["Memo"] = "SH RTM new";
            DataSet details = Rows<SRateSeaDetailData>("Twenty GP");
            DataSet fees = Rows<SRateSeaAddOnFeeData>("BAF");
            // The detail and the add-on fee share the placeholder SRateSeaDetailID "new" before
            // saving.
            details.Tables[0].Rows[0]["SRateSeaDetailID"] = fees.Tables[0].Rows[0]["SRateSeaDetailID"] = "new";
            Assert.True(rate.Update2(rates, details, fees));
            Check(rate.GetSRateSeaBySRateSeaID, rate.GetSRateSeaByCondition, rate.QuerySRateSea, "000001", "SH RTM new");
            // After Update2, the fee's SRateSeaDetailID holds the detail's real ID 000001 instead
            // of the placeholder.
            Assert.Equal("000001", fee.GetSRateSeaAddOnFeeBySRateSeaAddOnFeeID("000001").Tables[0].Rows[0]["SRateSeaDetailID"]);
            DataSet rates3 = Rows<SRateSeaData>("SH HAM");
            DataSet fees3 = Rows<SRateSeaAddOnFeeData>("CAF");
            // Update3 saves a rate with add-on fees but no details; the rate becomes 000002.
            Assert.True(rate.Update3(ref rates3, ref fees3));
            Assert.Equal("SH HAM", Memo(rate.GetSRateSeaBySRateSeaID("000002")));
            Assert.True(fee.Update(Rows<SRateSeaAddOnFeeData>("PSS")));
            // Fees "BAF" and "CAF" took 000001 and 000002, so "PSS" is 000003.
            Check(fee.GetSRateSeaAddOnFeeBySRateSeaAddOnFeeID, fee.GetSRateSeaAddOnFeeByCondition, fee.QuerySRateSeaAddOnFee, "000003", "PSS");
            SRateSeaDetail detail = new SRateSeaDetail();
            Assert.True(detail.Update(Rows<SRateSeaDetailData>("Forty HQ")));
            Check(detail.GetSRateSeaDetailBySRateSeaDetailID, detail.GetSRateSeaDetailByCondition, detail.QuerySRateSeaDetail, "000002", "Forty HQ");

            rates.Tables[0].Rows[0]["Memo"] = "SH NYC";
            // Both overloads must save nothing when a fee row is stale: neither the "NYC" memo
            // change nor the "LAX" rate may be found.
            Assert.False(rate.Update2(rates, Rows<SRateSeaDetailData>(), Stale(Rows<SRateSeaAddOnFeeData>())));
            rates3 = Rows<SRateSeaData>("SH LAX");
            fees3 = Stale(Rows<SRateSeaAddOnFeeData>());
            Assert.False(rate.Update3(ref rates3, ref fees3));
            Assert.Empty(rate.QuerySRateSea("NYC", null).Tables[0].Rows);
            Assert.Empty(rate.QuerySRateSea("LAX", null).Tables[0].Rows);

            CannotOpen();
            // Both overloads return false when the connection cannot be opened.
            Assert.False(rate.Update2(rates, new SRateSeaDetailData(), new SRateSeaAddOnFeeData()));
            rates3 = new SRateSeaData();
            fees3 = new SRateSeaAddOnFeeData();
            Assert.False(rate.Update3(ref rates3, ref fees3));
        }
    }
}
