using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class OrderFormTests : DatabaseTest
    {
        [Fact]
        public void BalancesAndPickInfosGetIDsAndAreFound()
        {
            OrderFormBalance balances = new OrderFormBalance();
            Assert.True(balances.Update(PartRows.Add(new OrderFormBalanceData(), "OrderFormBalance", "OrderFormID", "OF1", "Memo", "fee")));
            Assert.Equal("OF1", balances.GetOrderFormBalanceByOrderFormBalanceID("000001").Tables[0].Rows[0]["OrderFormID"]);
            Assert.Single(balances.QueryOrderFormBalance("fe", "OrderFormID='OF1'").Tables[0].Rows);
            Assert.Single(balances.GetOrderFormBalanceByCondition("WHERE OrderFormID='OF1'").Tables[0].Rows);

            OrderFormPickInfo picks = new OrderFormPickInfo();
            Assert.True(picks.Update(PartRows.Add(new OrderFormPickInfoData(), "OrderFormPickInfo", "OrderFormID", "OF1", "Memo", "yard")));
            Assert.Equal("yard", picks.GetOrderFormPickInfoByOrderFormPickInfoID("000001").Tables[0].Rows[0]["Memo"]);
            Assert.Single(picks.QueryOrderFormPickInfo("000001", null).Tables[0].Rows);
            Assert.Single(picks.GetOrderFormPickInfoByCondition("WHERE OrderFormID='OF1'").Tables[0].Rows);
        }
    }
}
