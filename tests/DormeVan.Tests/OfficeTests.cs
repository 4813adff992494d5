/*
 * Covers office and knowledge-base records. SavedAndFound is shared with MessageTests and checks
 * the common pattern: save one row, receive a generated ID, read it back by ID, and find it by
 * text with an optional extra condition.
 */
using System;
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class OfficeTests : DatabaseTest
    {
        /// <summary>
        /// Adds one row whose Memo is "urgent " plus the table name and saves it. It checks that
        /// the generated ID was written into column 0 of the caller's row, that get(id) returns the
        /// memo, and that query finds exactly one match. An extra condition of "1=0" must return
        /// none. The table needs a Memo column and its ID in column 0. A second "urgent" row in the
        /// same table would break the Single check.
        /// </summary>
        internal static void SavedAndFound(DataSet data, string id, Func<DataSet, bool> update, Func<string, DataSet> get, Func<string, string, DataSet> query)
        {
            DataTable table = data.Tables[0];
            DataRow row = table.NewRow();
            row["Memo"] = "urgent " + table.TableName;
            table.Rows.Add(row);
            Assert.True(update(data));
            Assert.Equal(id, row[0]);
            Assert.Equal("urgent " + table.TableName, get(id).Tables[table.TableName].Rows[0]["Memo"]);
            Assert.Single(query("urgent", null).Tables[table.TableName].Rows);
            Assert.Empty(query("urgent", "1=0").Tables[table.TableName].Rows);
        }

        [Fact]
        public void DailyStatIsSavedWithItsTargets()
        {
            OAStatDaily rules = new OAStatDaily();
            DataSet daily = new OAStatDailyData();
            daily.Tables["OAStatDaily"].Rows.Add(null, "Monday");
            DataSet targets = new OAStatDailyTargetData();
            targets.Tables["OAStatDailyTarget"].Rows.Add(null, null, "ten calls");
            // The daily stat and its target are saved together. The target gets the parent's ID
            // 000001 as its link and its own ID 000001.
            Assert.True(rules.Update(ref daily, ref targets));

            Assert.Equal("Monday", rules.QueryOAStatDaily("Mon", null).Tables["OAStatDaily"].Rows[0]["Memo"]);
            DataRow target = new OAStatDailyTarget().GetOAStatDailyTargetByCondition("WHERE OAStatDailyID='000001'").Tables["OAStatDailyTarget"].Rows[0];
            Assert.Equal("000001", target["OAStatDailyTargetID"]);
            // The next target saved through the helper continues the sequence with 000002.
            SavedAndFound(new OAStatDailyTargetData(), "000002", new OAStatDailyTarget().Update, new OAStatDailyTarget().GetOAStatDailyTargetByOAStatDailyTargetID, new OAStatDailyTarget().QueryOAStatDailyTarget);

            CannotOpen();
            // This overload reports a connection failure by returning false.
            Assert.False(rules.Update(ref daily, ref targets));
        }

        [Fact]
        public void OfficeRecordsGetIDsAndAreFound()
        {
            // Each kind of record numbers its own rows, so every first save gets 000001.
            SavedAndFound(new OAStatDailyData(), "000001", new OAStatDaily().Update, new OAStatDaily().GetOAStatDailyByOAStatDailyID, new OAStatDaily().QueryOAStatDaily);
            SavedAndFound(new OfficialFileData(), "000001", new OfficialFile().Update, new OfficialFile().GetOfficialFileByOfficialFileID, new OfficialFile().QueryOfficialFile);
            SavedAndFound(new KBItemContentData(), "000001", new KBItemContent().Update, new KBItemContent().GetKBItemContentByKBItemContentID, new KBItemContent().QueryKBItemContent);
            SavedAndFound(new KBControlData(), "000001", new KBControl().Update, new KBControl().GetKBControlByKBControlID, new KBControl().QueryKBControl);
            SavedAndFound(new IntroduceData(), "000001", new Introduce().Update, new Introduce().GetIntroduceByIntroduceID, new Introduce().QueryIntroduce);
            SavedAndFound(new ObjectVersionData(), "000001", new ObjectVersion().Update, new ObjectVersion().GetObjectVersionByObjectVersionID, new ObjectVersion().QueryObjectVersion);
            SavedAndFound(new ReadFlagData(), "000001", new ReadFlag().Update, new ReadFlag().GetReadFlagByReadFlagID, new ReadFlag().QueryReadFlag);
            SavedAndFound(new RemindItemData(), "000001", new RemindItem().Update, new RemindItem().GetRemindItemByRemindItemID, new RemindItem().QueryRemindItem);
            SavedAndFound(new RemindItemTypeValueData(), "000001", new RemindItemTypeValue().Update, new RemindItemTypeValue().GetRemindItemTypeValueByRemindItemTypeValueID, new RemindItemTypeValue().QueryRemindItemTypeValue);
            SavedAndFound(new RequiredFieldData(), "000001", new RequiredField().Update, new RequiredField().GetRequiredFieldByRequiredFieldID, new RequiredField().QueryRequiredField);

            KBItem kbItem = new KBItem();
            KBItemData item = new KBItemData();
            // The KBItem ID is supplied from NextKBItemID before saving, and the first one is
            // 000001.
            item.Tables["KBItem"].Rows.Add(kbItem.NextKBItemID(), "customs FAQ");
            Assert.True(kbItem.Update(item));
            Assert.Equal("customs FAQ", kbItem.GetKBItemByKBItemID("000001").Tables["KBItem"].Rows[0]["Memo"]);
            Assert.Single(kbItem.QueryKBItem("FAQ", null).Tables["KBItem"].Rows);
        }
    }
}
