/*
 * Tests JobTruck saves that assign trucks to goods under job J1. Each test saves goods with
 * SaveGoods, passes the set to a truck update, and reads the goods' JobTruckID back through
 * TruckOf. The tests cover the ref overload with disabling, the overload that adds pick infos,
 * Update1 with logs as one transaction, and how each overload behaves when the connection cannot
 * be opened.
 */
using System;
using System.Data;
using System.Data.Common;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class JobTruckTests : DatabaseTest
    {
        private readonly JobTruck truck = new JobTruck();
        private readonly JobGoods goods = new JobGoods();
        /// <summary>
        /// The first generated truck ID is "JT", the two-digit current year, then 00001.
        /// </summary>
        private readonly string firstTruckID = "JT" + DateTime.Now.ToString("yy") + "00001";

        /// <summary>
        /// Saves one goods row per ID under job J1, then reads them back ordered by ID, so row 0 is
        /// the lowest ID.
        /// </summary>
        private DataSet SaveGoods(params string[] ids)
        {
            JobGoodsData data = new JobGoodsData();
            foreach (string id in ids)
                data.AddRow("JobGoods", "JobGoodsID", id, "JobID", "J1");
            goods.Update(data);
            return goods.GetJobGoodsByCondition("WHERE JobID='J1' ORDER BY JobGoodsID");
        }

        private string TruckOf(string goodsID)
        {
            // "as string" turns a DBNull truck ID into null, which lets the tests assert that a
            // truck was cleared.
            return goods.GetJobGoodsByJobGoodsID(goodsID).Row("JobGoods")["JobTruckID"] as string;
        }

        [Fact]
        public void UpdateWithGoodsGivesThemTheNewTruckAndDisableTakesThemOff()
        {
            DataSet goodsData = SaveGoods("G1");
            DataSet truckData = new JobTruckData();
            truckData.AddRow("JobTruck", "JobID", "J1", "JobTruckStatusID", "Normal", "Memo", "To port");
            // The truck ID generated on save is written into the goods row passed with it.
            Assert.True(truck.Update(ref truckData, ref goodsData));
            Assert.Equal(firstTruckID, TruckOf("G1"));
            Assert.Equal("To port", truck.GetJobTruckByJobTruckID(firstTruckID).Row("JobTruck")["Memo"]);
            Assert.Single(truck.QueryJobTruck("port", "JobID='J1'").Tables["JobTruck"].Rows);

            // Disabling sets status "Disable" and clears the truck from its goods. An unknown
            // truck ID returns false.
            Assert.True(truck.DisableJobTruck(firstTruckID));
            Assert.Equal("Disable", truck.GetJobTruckByCondition("WHERE JobID='J1'").Row("JobTruck")["JobTruckStatusID"]);
            Assert.Null(TruckOf("G1"));
            Assert.False(truck.DisableJobTruck("JTX"));

            CannotOpen();
            // This overload throws a DbException when the connection cannot be opened.
            Assert.ThrowsAny<DbException>(() => truck.Update(ref truckData, ref goodsData));
        }

        [Fact]
        public void UpdateWithPickInfosGivesThemIDsAndTheTruckOnlyToMarkedGoods()
        {
            DataSet goodsData = SaveGoods("G1", "G2");
            // Only goods whose JobTruckID is set receive the new truck ID. G1 is marked here and
            // G2 stays null.
            goodsData.Row("JobGoods")["JobTruckID"] = "new";
            DataSet truckData = new JobTruckData();
            truckData.AddRow("JobTruck", "JobID", "J1");
            DataSet picks = new JobTruckPickInfoData();
            picks.AddRow("JobTruckPickInfo", "Memo", "Warehouse A");
            Assert.True(truck.Update(truckData, goodsData, picks));
            Assert.Equal(firstTruckID, TruckOf("G1"));
            Assert.Null(TruckOf("G2"));

            JobTruckPickInfo pick = new JobTruckPickInfo();
            Assert.Equal(firstTruckID, pick.GetJobTruckPickInfoByJobTruckPickInfoID("JTP00001").Row("JobTruckPickInfo")["JobTruckID"]);
            JobTruckPickInfoData more = new JobTruckPickInfoData();
            // The ID can be supplied from NextJobTruckPickInfoID before saving. The second pick
            // info becomes JTP00002.
            more.AddRow("JobTruckPickInfo", "JobTruckPickInfoID", pick.NextJobTruckPickInfoID(), "JobTruckID", firstTruckID, "Memo", "Warehouse B");
            Assert.True(pick.Update(more));
            Assert.Equal(2, pick.GetJobTruckPickInfoByCondition("WHERE JobTruckID='" + firstTruckID + "'").Tables["JobTruckPickInfo"].Rows.Count);
            Assert.Equal("JTP00002", pick.QueryJobTruckPickInfo("B", null).Row("JobTruckPickInfo")["JobTruckPickInfoID"]);

            CannotOpen();
            Assert.ThrowsAny<DbException>(() => truck.Update(truckData, goodsData, picks));
        }

        [Fact]
        public void Update1SavesTruckGoodsAndLogTogetherOrNothing()
        {
            DataSet goodsData = SaveGoods("G1");
            // Update1 keeps the truck ID given, T1, rather than generating one. The log row gets
            // its JobID, J1, from the truck.
            goodsData.Row("JobGoods")["JobTruckID"] = "T1";
            DataSet truckData = new JobTruckData();
            truckData.AddRow("JobTruck", "JobTruckID", "T1", "JobID", "J1");
            DataSet logs = new JobLogData();
            logs.AddRow("JobLog", "Memo", "Truck booked");
            Assert.True(truck.Update1(truckData, goodsData, ref logs));
            Assert.Equal("T1", TruckOf("G1"));
            Assert.Equal("J1", new JobLog().GetJobLogByJobLogID("JL0000001").Row("JobLog")["JobID"]);

            DataSet truck2 = new JobTruckData();
            truck2.AddRow("JobTruck", "JobTruckID", "T2", "JobID", "J2");
            DataSet duplicate = new JobGoodsData();
            // This Added goods row reuses the existing ID G1, so the save fails. Update1 returns
            // false, and neither truck T2 nor its log is kept.
            duplicate.AddRow("JobGoods", "JobGoodsID", "G1");
            DataSet logs2 = new JobLogData();
            logs2.AddRow("JobLog", "Memo", "Lost");
            Assert.False(truck.Update1(truck2, duplicate, ref logs2));
            Assert.Empty(truck.GetJobTruckByJobTruckID("T2").Tables["JobTruck"].Rows);
            Assert.Empty(new JobLog().GetJobLogByCondition("WHERE JobID='J2'").Tables["JobLog"].Rows);

            CannotOpen();
            // Unlike Update, Update1 reports a connection failure by returning false.
            Assert.False(truck.Update1(truckData, goodsData, ref logs));
        }
    }
}
