/*
 * Tests the rules for parts that hang off a CJob: fee configs, goods, join pages, logs, trucks and
 * truck pick infos. Rows are built with AddRow, which takes a table name and column/value pairs
 * and returns the set, so calls can be chained. Each part gets generated IDs starting at 000001
 * and is read back by ID, by a WHERE clause and by a text search. Saving a truck with its pick
 * infos is one unit. The pick infos take the truck's ID, and a failing pick info keeps the truck
 * change from being stored.
 */
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class CJobPartTests : DatabaseTest
    {
        [Fact]
        public void FeeConfigsGoodsJoinPagesAndLogsGetIDsAndAreFound()
        {
            DataSet config = new CJobFeeConfigData().AddRow("CJobFeeConfig", "Memo", "fee");
            Assert.True(new CJobFeeConfig().Update(ref config));
            Assert.Equal("fee", new CJobFeeConfig().GetCJobFeeConfigByCJobFeeConfigID("000001").Tables[0].Rows[0]["Memo"]);
            Assert.Single(new CJobFeeConfig().QueryCJobFeeConfig("fe", null).Tables[0].Rows);

            Assert.True(new CJobGoods().Update(new CJobGoodsData().AddRow("CJobGoods", "CJobID", "C1", "ContainerNum", "TGHU1")));
            Assert.Equal("TGHU1", new CJobGoods().GetCJobGoodsByCJobGoodsID("000001").Tables[0].Rows[0]["ContainerNum"]);
            // The ID as search term, plus CJobID='C1' as the extra condition, matches the one
            // goods row.
            Assert.Single(new CJobGoods().QueryCJobGoods("000001", "CJobID='C1'").Tables[0].Rows);

            Assert.True(new CJobJoinPage().Update(new CJobJoinPageData().AddRow("CJobJoinPage", "CJobID", "C1", "Memo", "page")));
            Assert.Single(new CJobJoinPage().GetCJobJoinPageByCondition("WHERE CJobID='C1'").Tables[0].Rows);
            Assert.Single(new CJobJoinPage().QueryCJobJoinPage("pag", null).Tables[0].Rows);
            Assert.Equal("page", new CJobJoinPage().GetCJobJoinPageByCJobJoinPageID("000001").Tables[0].Rows[0]["Memo"]);

            CJobLogData logs = new CJobLogData().AddRow("CJobLog", "CJobID", "C1", "OperateTime", new System.DateTime(2026, 2, 1), "Memo", "later");
            // The later log is added first and gets 000001. The condition ends in ORDER BY, which
            // is kept, so the earlier log comes first.
            Assert.True(new CJobLog().Update(logs.AddRow("CJobLog", "CJobID", "C1", "OperateTime", new System.DateTime(2026, 1, 1), "Memo", "earlier")));
            Assert.Equal("earlier", new CJobLog().GetCJobLogByCondition("WHERE CJobID='C1' ORDER BY OperateTime").Tables[0].Rows[0]["Memo"]);
            Assert.Equal("later", new CJobLog().GetCJobLogByCJobLogID("000001").Tables[0].Rows[0]["Memo"]);
            Assert.Single(new CJobLog().QueryCJobLog("earl", null).Tables[0].Rows);
        }

        [Fact]
        public void TrucksSaveWithPickInfosThatTakeTheTrucksID()
        {
            DataSet truck = new CJobTruckData().AddRow("CJobTruck", "Memo", "truck");
            Assert.True(new CJobTruck().Update(ref truck));
            Assert.Single(new CJobTruck().QueryCJobTruck("truc", null).Tables[0].Rows);
            Assert.Single(new CJobTruck().GetCJobTruckByCondition("WHERE Memo='truck'").Tables[0].Rows);

            DataSet saved = new CJobTruck().GetCJobTruckByCJobTruckID("000001");
            saved.Tables[0].Rows[0]["Memo"] = "loaded";
            DataSet picks = new CJobTruckPickInfoData().AddRow("CJobTruckPickInfo", "Memo", "pick");
            CJobTruckPickInfo rules = new CJobTruckPickInfo();
            // Update saves the edited truck and the new pick infos together, copying the truck's
            // ID into each pick info.
            Assert.True(rules.Update(saved, picks));
            Assert.Equal("loaded", new CJobTruck().GetCJobTruckByCJobTruckID("000001").Tables[0].Rows[0]["Memo"]);
            Assert.Equal("000001", rules.GetCJobTruckPickInfoByCJobTruckPickInfoID("000001").Tables[0].Rows[0]["CJobTruckID"]);

            // Update2 saves pick infos on their own, so this row keeps a null CJobTruckID.
            Assert.True(rules.Update2(new CJobTruckPickInfoData().AddRow("CJobTruckPickInfo", "Memo", "second")));
            // 0000 is part of both generated IDs, so the search finds both pick infos.
            Assert.Equal(2, rules.QueryCJobTruckPickInfo("0000", null).Tables[0].Rows.Count);
            Assert.Single(rules.GetCJobTruckPickInfoByCondition("WHERE CJobTruckID IS NULL").Tables[0].Rows);
        }

        [Fact]
        public void TruckUpdateWhosePickInfosFailSavesNothing()
        {
            DataSet truck = new CJobTruckData().AddRow("CJobTruck", "Memo", "truck");
            new CJobTruck().Update(ref truck);
            truck.Tables[0].Rows[0]["Memo"] = "changed";
            // The pick info row is accepted and then deleted, so saving sends a delete for an ID
            // that was never stored.
            DataSet picks = new CJobTruckPickInfoData().AddRow("CJobTruckPickInfo", "CJobTruckPickInfoID", "gone");
            picks.AcceptChanges();
            picks.Tables[0].Rows[0].Delete();
            // That delete matches no row and Update returns false. Unlike CJob.Update, it does not
            // throw.
            Assert.False(new CJobTruckPickInfo().Update(truck, picks));
            // The truck's changed memo was rolled back along with the failed delete.
            Assert.Equal("truck", new CJobTruck().GetCJobTruckByCJobTruckID("000001").Tables[0].Rows[0]["Memo"]);
        }
    }
}
