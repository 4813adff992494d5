/*
 * Tests HKE orders: saving an order with its goods and fees in one call, dispatching goods in part
 * by splitting goods rows by pieces, failure that saves nothing, removal of deleted rows, and
 * netting coagent fees into one account per coagent and money type. SaveOrder stores order HKSZ001
 * with three goods rows for several tests, and VOrder reads that order back through the order
 * view.
 */
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class ExpressTests : DatabaseTest
    {
        private static bool SaveOrder(DataSet balances)
        {
            // Both templates give HK, the branch ID and a three-digit sequence with no scope, so
            // the first order and the first dispatch of branch SZ are both HKSZ001.
            TestRows.Templates("HKEOrderID", "HK^BRANCHID^^SEQ/()/3^", "HKEDispatchID", "HK^BRANCHID^^SEQ/()/3^");
            DataSet order = new HKEOrderData().AddRow("HKEOrder", "BranchID", "SZ", "IsCash", "Y");
            DataSet goods = new HKEGoodsData().AddRow("HKEGoods", "GoodsMarkNo", "M1", "Pieces", 5m, "GrossWeight", 50m, "Measurement", 10m);
            goods.AddRow("HKEGoods", "GoodsMarkNo", "M2", "Pieces", 1m);
            // Mark M1 appears on two goods rows, but the order view lists it once, as M1|M2.
            goods.AddRow("HKEGoods", "GoodsMarkNo", "M1", "Pieces", 1m);
            return new HKEOrder().Update2(ref order, ref goods, ref balances);
        }

        private static DataRow VOrder()
        {
            return new HKEOrder().GetHKEVOrderByCondition("WHERE HKEOrderID='HKSZ001'").Tables["HKEVOrder"].Rows[0];
        }

        [Fact]
        public void OrderWithGoodsIsDispatchedInPartsAndShowsItsDispatchState()
        {
            Assert.True(SaveOrder(new HKEBalanceData().AddRow("HKEBalance", "Amount", 9m)));
            Assert.Equal("HKSZ001", new HKEBalance().GetHKEBalanceByHKEBalanceID("000001").Tables[0].Rows[0]["HKEOrderID"]);
            Assert.Equal(new object[] { "M1|M2", 0, "Y" }, new[] { VOrder()["GoodsMarkNo"], VOrder()["IsDispatched"], VOrder()["IsCash"] });

            DataSet dispatch = new HKEDispatchData().AddRow("HKEDispatch", "BranchID", "SZ");
            DataSet chosen = new VOrderGoods().GetVOrderGoodsByCondition("WHERE HKEGoodsID IN ('000001','000002')");
            // Goods 000001 has 5 pieces. Dispatching 2 of them keeps 2 pieces on the dispatched
            // row and moves 3 to a new row.
            chosen.Tables[0].Select("HKEGoodsID='000001'")[0]["DispatchPieces"] = 2;
            Assert.True(new HKEDispatch().Update2(ref dispatch, ref chosen));
            DataTable goods = new HKEGoods().GetHKEGoodsByCondition("ORDER BY HKEGoodsID").Tables[0];
            // Weight and measurement are split by pieces: 50 × 2 / 5 = 20 and 10 × 2 / 5 = 4 stay
            // on the dispatched row.
            Assert.Equal(new object[] { "HKSZ001", 2m, 20m, 4m }, new[] { goods.Rows[0]["HKEDispatchID"], goods.Rows[0]["Pieces"], goods.Rows[0]["GrossWeight"], goods.Rows[0]["Measurement"] });
            // The remainder row 000004 holds 3 pieces and 30 weight, is on no dispatch, and points
            // back to 000001 and the same order.
            Assert.Equal(new object[] { System.DBNull.Value, 3m, 30m, "000001", "HKSZ001" }, new[] { goods.Rows[3]["HKEDispatchID"], goods.Rows[3]["Pieces"], goods.Rows[3]["GrossWeight"], goods.Rows[3]["SourceHKEGoodsID"], goods.Rows[3]["HKEOrderID"] });
            Assert.Equal("HKSZ001", goods.Rows[1]["HKEDispatchID"]);
            // The test expects 2 while some of the order's goods are on the dispatch and some are
            // not; this holds again after the second save.
            Assert.Equal(2, VOrder()["IsDispatched"]);

            chosen = new VOrderGoods().GetVOrderGoodsByCondition("WHERE HKEOrderID='HKSZ001' AND HKEGoodsID<>'000002'");
            // Saving the same dispatch again with a new goods set takes goods 000002 off it,
            // because that row is left out of the set.
            Assert.True(new HKEDispatch().Update2(ref dispatch, ref chosen));
            Assert.Equal(System.DBNull.Value, new HKEGoods().GetHKEGoodsByHKEGoodsID("000002").Tables[0].Rows[0]["HKEDispatchID"]);
            Assert.Equal(2, VOrder()["IsDispatched"]);
        }

        [Fact]
        public void OrderWhoseBalancesFailSavesNothing()
        {
            DataSet balances = new HKEBalanceData().AddRow("HKEBalance", "HKEBalanceID", "X");
            balances.AcceptChanges();
            balances.Tables[0].Rows[0]["Memo"] = "gone";
            // The fee row claims to be saved under ID X but is not in the database, so its update
            // fails. Update2 returns false, and neither the order nor its goods are saved.
            Assert.False(SaveOrder(balances));
            Assert.Empty(new HKEOrder().GetHKEOrderByCondition("").Tables[0].Rows);
            Assert.Empty(new HKEGoods().GetHKEGoodsByCondition("").Tables[0].Rows);
        }

        [Fact]
        public void OrderSaveDropsDeletedGoodsAndFees()
        {
            TestRows.Templates("HKEOrderID", "HK^BRANCHID^^SEQ/()/3^");
            DataSet order = new HKEOrderData().AddRow("HKEOrder", "BranchID", "SZ");
            DataSet goods = new HKEGoodsData().AddRow("HKEGoods", "GoodsMarkNo", "M1").AddRow("HKEGoods", "GoodsMarkNo", "M2");
            DataSet balances = new HKEBalanceData().AddRow("HKEBalance", "Amount", 9m).AddRow("HKEBalance", "Amount", 1m);
            Assert.True(new HKEOrder().Update2(ref order, ref goods, ref balances));
            goods.Tables[0].Rows[1].Delete();
            balances.Tables[0].Rows[1].Delete();
            // After the first save the datasets hold the saved rows, so rows deleted from them are
            // deleted from the database on this second save.
            Assert.True(new HKEOrder().Update2(ref order, ref goods, ref balances));
            Assert.Single(new HKEGoods().GetHKEGoodsByCondition("WHERE HKEOrderID='HKSZ001'").Tables[0].Rows);
            Assert.Single(new HKEBalance().GetHKEBalanceByCondition("WHERE HKEOrderID='HKSZ001'").Tables[0].Rows);

            CannotOpen();
            // With no database to open, Update2 reports the failure by returning false.
            Assert.False(new HKEOrder().Update2(ref order, ref goods, ref balances));
        }

        [Fact]
        public void CoagentBalancesAreNettedAndBilledOncePerCoagentAndMoneyType()
        {
            new Branch().Update(new BranchData().AddRow("Branch", "BranchID", "SZ", "AccountBranchID", "HQ"));
            DataSet balances = new HKEBalanceData();
            foreach (object[] b in new[] { new object[] { "C1", "Income", 100m }, new object[] { "C1", "Payout", 130m }, new object[] { "C2", "Income", 5m } })
            {
                balances.AddRow("HKEBalance", "CoagentID", b[0], "BalanceDirectionID", b[1], "Amount", b[2], "BranchID", "SZ", "MoneyTypeID", "RMB");
            }
            balances.AddRow("HKEBalance", "CoagentID", "C1", "BalanceDirectionID", "Income", "Amount", 20m, "BranchID", "SZ", "MoneyTypeID", "HKD");
            Assert.True(SaveOrder(balances));
            HKEBalance rules = new HKEBalance();
            DataSet sums = rules.GetVHKECoagentAccountByCondition("WHERE BranchID='SZ'");
            DataRow c1 = sums.Tables["VCCoagentAccount"].Select("CoagentID='C1'")[0];
            // Three sums remain (C1 in RMB, C2 in RMB and C1 in HKD) because fees are netted per
            // coagent and money type. C1's RMB income of 100 against a payout of 130 nets to a
            // payout of 30.
            Assert.Equal(new object[] { 3, "Payout", 30m }, new[] { sums.Tables[0].Rows.Count, c1["BalanceDirectionID"], c1["Amount"] });

            Assert.True(rules.SaveHKEAccountNewBatch("WHERE BranchID='SZ'", sums, "express", "bob"));
            DataRow account = new Account().GetAccountByCondition("WHERE CoagentID='C1' AND AccountMoneyTypeID='RMB'").Tables["Account"].Rows[0];
            // The account takes its branch from the Branch row's AccountBranchID, HQ, and its
            // creator from the last argument.
            Assert.Equal(new object[] { 30m, "Payout", "HQ", "HKExpress", "bob" }, new[] { account["AccountAmount"], account["BalanceDirectionID"], account["AccountBranchID"], account["BusiTypeID"], account["Creator"] });
            Assert.Equal(2, rules.GetHKEBalanceByCondition("WHERE AccountID='" + account["AccountID"] + "'").Tables[0].Rows.Count);
            // Once billed, the fees drop out of the coagent account view.
            Assert.Empty(rules.GetVHKECoagentAccountByCondition("").Tables[0].Rows);
        }
    }
}
