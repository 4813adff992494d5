/*
 * Exercises the consol part rules (files, goods, logs, truck pick infos and trucks) against a
 * fresh database for each test. Each Update gives new rows six-digit sequential IDs starting at
 * 000001. Get by ID and Get by condition read the rows back. Query matches a text fragment and can
 * narrow the result with an extra condition, which may be null. The second test checks how the
 * three ConsolTruck.Update overloads pass the new truck ID on to linked goods and pick infos.
 */
using System;
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class ConsolPartTests : DatabaseTest
    {
        [Fact]
        public void FilesGoodsLogsAndPickInfosGetIDsAndAreFound()
        {
            ConsolFile file = new ConsolFile();
            DataSet files = new ConsolFileData();
            files.AddRow("ConsolFile", "ConsolID", "C1", "FileNo", "MBL1", "Memo", "Master");
            Assert.True(file.Update(ref files));
            Assert.Equal("MBL1", file.GetConsolFileByConsolFileID("000001").Row("ConsolFile")["FileNo"]);
            // Only the Memo "Master" contains the fragment "Mast", and the extra condition narrows
            // the match to consol C1.
            Assert.Single(file.QueryConsolFile("Mast", "ConsolID='C1'").Tables["ConsolFile"].Rows);

            ConsolGoods goods = new ConsolGoods();
            ConsolGoodsData goodsData = new ConsolGoodsData();
            goodsData.AddRow("ConsolGoods", "Memo", "Pallets");
            Assert.True(goods.Update(goodsData));
            Assert.Equal("Pallets", goods.GetConsolGoodsByConsolGoodsID("000001").Row("ConsolGoods")["Memo"]);
            Assert.Single(goods.QueryConsolGoods("Pall", null).Tables["ConsolGoods"].Rows);

            ConsolLog log = new ConsolLog();
            ConsolLogData logs = new ConsolLogData();
            logs.AddRow("ConsolLog", "ConsolID", "C1", "OperateTime", new DateTime(2026, 3, 2), "Memo", "Loaded");
            logs.AddRow("ConsolLog", "ConsolID", "C1", "OperateTime", new DateTime(2026, 3, 1), "Memo", "Booked");
            Assert.True(log.Update(logs));
            // Log 000001 was added first but has the later OperateTime, so ordering by time puts
            // 000002 first.
            Assert.Equal("000002", log.GetConsolLogByCondition("WHERE ConsolID='C1' ORDER BY OperateTime").Row("ConsolLog")["ConsolLogID"]);
            Assert.Equal("Loaded", log.GetConsolLogByConsolLogID("000001").Row("ConsolLog")["Memo"]);
            Assert.Single(log.QueryConsolLog("Book", null).Tables["ConsolLog"].Rows);

            ConsolTruckPickInfo pick = new ConsolTruckPickInfo();
            DataSet picks = new ConsolTruckPickInfoData();
            picks.AddRow("ConsolTruckPickInfo", "ConsolTruckID", "CT1", "Memo", "Dock 4");
            Assert.True(pick.Update(picks));
            Assert.Equal("CT1", pick.GetConsolTruckPickInfoByConsolTruckPickInfoID("000001").Row("ConsolTruckPickInfo")["ConsolTruckID"]);
            Assert.Single(pick.QueryConsolTruckPickInfo("Dock", "ConsolTruckID='CT1'").Tables["ConsolTruckPickInfo"].Rows);
        }

        [Fact]
        public void TrucksInTheirThreeUpdateFormsGiveTheirIDToGoodsAndPickInfos()
        {
            ConsolTruck truck = new ConsolTruck();
            ConsolGoods goods = new ConsolGoods();
            ConsolGoodsData saved = new ConsolGoodsData();
            saved.AddRow("ConsolGoods", "Memo", "A");
            saved.AddRow("ConsolGoods", "Memo", "B");
            saved.AddRow("ConsolGoods", "Memo", "C");
            // Goods A, B and C get IDs 000001, 000002 and 000003 in insert order, and the truck
            // saves below refer to them by these IDs.
            goods.Update(saved);

            DataSet alone = new ConsolTruckData();
            alone.AddRow("ConsolTruck", "ConsolID", "C1", "Memo", "Spare");
            Assert.True(truck.Update(alone));
            Assert.Equal("Spare", truck.GetConsolTruckByConsolTruckID("000001").Row("ConsolTruck")["Memo"]);

            DataSet withGoods = new ConsolTruckData();
            withGoods.AddRow("ConsolTruck", "ConsolID", "C1", "Memo", "First");
            DataSet goodsA = goods.GetConsolGoodsByCondition("WHERE Memo='A'");
            // When goods are passed in, the new truck's ID 000002 is written into goods A's
            // ConsolTruckID.
            Assert.True(truck.Update(ref withGoods, ref goodsA));
            Assert.Equal("000002", goods.GetConsolGoodsByConsolGoodsID("000001").Row("ConsolGoods")["ConsolTruckID"]);

            DataSet withPicks = new ConsolTruckData();
            withPicks.AddRow("ConsolTruck", "ConsolID", "C1", "Memo", "Second");
            DataSet both = goods.GetConsolGoodsByCondition("WHERE Memo<>'A' ORDER BY ConsolGoodsID");
            // Only goods B, the first row of the ordered set, is marked "new". Goods C keeps a
            // null ConsolTruckID, and the asserts below expect it to stay unlinked.
            both.Row("ConsolGoods")["ConsolTruckID"] = "new";
            DataSet picks = new ConsolTruckPickInfoData();
            picks.AddRow("ConsolTruckPickInfo", "Memo", "Dock 4");
            // This overload takes the sets without ref, yet withPicks is expected to hold the new
            // truck ID afterwards. The pick info, saved with no ConsolTruckID, is expected to
            // receive that ID too.
            Assert.True(truck.Update(withPicks, both, picks));
            string id = (string)withPicks.Row("ConsolTruck")["ConsolTruckID"];
            Assert.Equal("000003", id);
            Assert.Equal("Second", truck.QueryConsolTruck("Sec", "ConsolID='C1'").Row("ConsolTruck")["Memo"]);
            Assert.Equal(id, goods.GetConsolGoodsByConsolGoodsID("000002").Row("ConsolGoods")["ConsolTruckID"]);
            Assert.Equal(DBNull.Value, goods.GetConsolGoodsByConsolGoodsID("000003").Row("ConsolGoods")["ConsolTruckID"]);
            Assert.Equal(id, new ConsolTruckPickInfo().GetConsolTruckPickInfoByConsolTruckPickInfoID("000001").Row("ConsolTruckPickInfo")["ConsolTruckID"]);
        }
    }
}
