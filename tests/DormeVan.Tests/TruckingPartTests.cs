/*
 * Checks saving, get-by-ID, text query and condition lookups for the job-balance,
 * container-number, truck and goods rules. FTJobBalance and FTContainerNumber rows are given an ID
 * from their Next…ID method before saving. TJobBalance, TTruck and HKEGoods rows are saved without
 * one and still read back as 000001. The last test also reads the saved goods through the
 * VOrderGoods view.
 */
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class TruckingPartTests : DatabaseTest
    {
        [Fact]
        public void FTJobBalancesAndContainerNumbersKeepTheCallersIDs()
        {
            FTJobBalance balances = new FTJobBalance();
            // The ID returned here is written into the row; reading it back as 000001 shows it is
            // the first one handed out.
            string id = balances.NextFTJobBalanceID();
            Assert.True(balances.Update(new FTJobBalanceData().AddRow("FTJobBalance", "FTJobBalanceID", id, "FTJobID", "F1", "Memo", "fee")));
            Assert.Equal("F1", balances.GetFTJobBalanceByFTJobBalanceID("000001").Tables[0].Rows[0]["FTJobID"]);
            Assert.Single(balances.QueryFTJobBalance("fe", "FTJobID='F1'").Tables[0].Rows);
            Assert.Single(balances.GetFTJobBalanceByCondition("WHERE FTJobID='F1'").Tables[0].Rows);

            FTContainerNumber numbers = new FTContainerNumber();
            Assert.True(numbers.Update(new FTContainerNumberData().AddRow("FTContainerNumber", "FTContainerNumberID", numbers.NextFTContainerNumberID(), "Memo", "TGHU1")));
            Assert.Equal("TGHU1", numbers.GetFTContainerNumberByFTContainerNumberID("000001").Tables[0].Rows[0]["Memo"]);
            Assert.Single(numbers.QueryFTContainerNumber("GHU", null).Tables[0].Rows);
            // A condition that matches nothing gives an empty table rather than an error.
            Assert.Empty(numbers.GetFTContainerNumberByCondition("WHERE Memo='x'").Tables[0].Rows);
        }

        [Fact]
        public void TJobBalancesAndTTrucksGetIDsAndAreFound()
        {
            TJobBalance balances = new TJobBalance();
            Assert.True(balances.Update(new TJobBalanceData().AddRow("TJobBalance", "TJobID", "T1", "Memo", "fee")));
            Assert.Equal("T1", balances.GetTJobBalanceByTJobBalanceID("000001").Tables[0].Rows[0]["TJobID"]);
            Assert.Single(balances.QueryTJobBalance("fe", "TJobID='T1'").Tables[0].Rows);
            Assert.Single(balances.GetTJobBalanceByCondition("WHERE TJobID='T1'").Tables[0].Rows);

            TTruck trucks = new TTruck();
            DataSet truck = new TTruckData().AddRow("TTruck", "TTruckNumber", "YUE-B123", "TTruckDec", "10t");
            Assert.True(trucks.Update(ref truck));
            Assert.Equal("10t", trucks.GetTTruckByTTruckID("000001").Tables[0].Rows[0]["TTruckDec"]);
            Assert.Single(trucks.QueryTTruck("B12", null).Tables[0].Rows);
            // The extra condition narrows the text match: 10t matches TTruckDec, but no truck has
            // the number x, so nothing is found.
            Assert.Empty(trucks.QueryTTruck("10t", "TTruckNumber='x'").Tables[0].Rows);
            Assert.Single(trucks.GetTTruckByCondition("WHERE TTruckDec='10t'").Tables[0].Rows);
        }

        [Fact]
        public void HKEGoodsGetIDsAndShowInOrderGoods()
        {
            HKEGoods goods = new HKEGoods();
            Assert.True(goods.Update(new HKEGoodsData().AddRow("HKEGoods", "HKEOrderID", "H1", "Pieces", 5m, "Memo", "box")));
            Assert.Equal(5m, goods.GetHKEGoodsByHKEGoodsID("000001").Tables[0].Rows[0]["Pieces"]);
            Assert.Single(goods.QueryHKEGoods("bo", "HKEOrderID='H1'").Tables[0].Rows);
            Assert.Single(goods.GetHKEGoodsByCondition("WHERE HKEOrderID='H1'").Tables[0].Rows);

            DataRow row = new VOrderGoods().GetVOrderGoodsByCondition("WHERE HKEGoodsID='000001'").Tables[0].Rows[0];
            // Pieces was saved as decimal 5 but compares equal to integer 5 here, and
            // DispatchPieces equals Pieces for this single goods row.
            Assert.Equal(5, row["Pieces"]);
            Assert.Equal(5, row["DispatchPieces"]);
        }
    }
}
