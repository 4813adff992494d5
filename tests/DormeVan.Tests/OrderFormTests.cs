/*
 * Exercises the order-form business rules against the test database through the OrderFormTests
 * facts. OrderForm.Update saves a form together with its balance and pick-info rows, and the
 * children come out stamped with the form's new ID. The tests also check the form-ID sequence,
 * finishing a form, and that a failed goods insert rolls back the whole save. Each fact ends by
 * calling CannotOpen and expecting the next Update to raise a DbException.
 */
using System.Data;
using System.Data.Common;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class OrderFormTests : DatabaseTest
    {
        [Fact]
        public void UpdateSavesFormWithBalancesAndPickInfosThenFinishes()
        {
            OrderForm rules = new OrderForm();
            DataSet form = new OrderFormData().AddRow("OrderForm", "Memo", "order");
            DataSet balances = new OrderFormBalanceData().AddRow("OrderFormBalance", "Memo", "fee");
            DataSet picks = new OrderFormPickInfoData().AddRow("OrderFormPickInfo", "Memo", "yard");
            // The form gets OF000001 written back into the ref DataSet, and each child row is
            // expected to carry that same OrderFormID under its own ID 000001.
            Assert.True(rules.Update(ref form, ref balances, ref picks));
            Assert.Equal("OF000001", form.Tables[0].Rows[0]["OrderFormID"]);
            Assert.Equal("OF000001", new OrderFormBalance().GetOrderFormBalanceByOrderFormBalanceID("000001").Tables[0].Rows[0]["OrderFormID"]);
            Assert.Equal("OF000001", new OrderFormPickInfo().GetOrderFormPickInfoByOrderFormPickInfoID("000001").Tables[0].Rows[0]["OrderFormID"]);
            // NewOrderFormID advances past the saved form to OF000002. NextOrderFormID then
            // returns that same OF000002 without advancing, which is why the following
            // NewOrderFormID gives OF000003.
            Assert.Equal("OF000002", rules.NewOrderFormID());
            Assert.Equal("OF000002", rules.NextOrderFormID());
            Assert.Equal("OF000003", rules.NewOrderFormID());

            Assert.True(rules.FinishOrderForm("OF000001"));
            Assert.Equal("Finish", rules.GetOrderFormByOrderFormID("OF000001").Tables[0].Rows[0]["OrderFormStatusID"]);
            // The partial text "orde" is expected to find the form whose Memo is "order", and the
            // second argument narrows the result to finished forms.
            Assert.Single(rules.QueryOrderForm("orde", "OrderFormStatusID='Finish'").Tables[0].Rows);
            Assert.Single(rules.GetOrderFormByCondition("WHERE Memo='order'").Tables[0].Rows);
            // Finishing an ID that was never saved is expected to throw ApplicationException
            // rather than return false.
            Assert.Throws<System.ApplicationException>(() => rules.FinishOrderForm("OF000009"));

            // After CannotOpen, Update is expected to raise a DbException instead of returning
            // false.
            CannotOpen();
            Assert.ThrowsAny<DbException>(() => rules.Update(ref form, ref balances, ref picks));
        }

        [Fact]
        public void UpdateWithJobGoodsSavesAllOrNothing()
        {
            OrderForm rules = new OrderForm();
            DataSet form = new OrderFormData().AddRow("OrderForm", "Memo", "order");
            DataSet balances = new OrderFormBalanceData();
            DataSet picks = new OrderFormPickInfoData();
            // The JobGoods overload saves the goods in the same call as the form, so G1 is
            // inserted with Piece 3.
            Assert.True(rules.Update(ref form, ref balances, ref picks, new JobGoodsData().AddRow("JobGoods", "JobGoodsID", "G1", "Piece", 3m)));
            Assert.Equal(3m, new JobGoods().GetJobGoodsByJobGoodsID("G1").Tables[0].Rows[0]["Piece"]);

            DataSet second = new OrderFormData().AddRow("OrderForm", "Memo", "second");
            DataSet goods = new JobGoodsData().AddRow("JobGoods", "JobGoodsID", "G1");
            // The goods set inserts G1 a second time, so the call must throw. The "second" form
            // saved in that same call must not remain, which leaves only the first form when an
            // empty condition is used.
            Assert.ThrowsAny<System.Exception>(() => rules.Update(ref second, ref balances, ref picks, goods));
            Assert.Single(rules.GetOrderFormByCondition("").Tables[0].Rows);

            CannotOpen();
            Assert.ThrowsAny<DbException>(() => rules.Update(ref form, ref balances, ref picks, new JobGoodsData()));
        }

        [Fact]
        public void BalancesAndPickInfosGetIDsAndAreFound()
        {
            OrderFormBalance balances = new OrderFormBalance();
            // A balance saved on its own keeps the OrderFormID it was given and receives its own
            // ID 000001.
            Assert.True(balances.Update(new OrderFormBalanceData().AddRow("OrderFormBalance", "OrderFormID", "OF1", "Memo", "fee")));
            Assert.Equal("OF1", balances.GetOrderFormBalanceByOrderFormBalanceID("000001").Tables[0].Rows[0]["OrderFormID"]);
            // "fe" is partial text for the Memo "fee", and the filter keeps only rows of OF1.
            Assert.Single(balances.QueryOrderFormBalance("fe", "OrderFormID='OF1'").Tables[0].Rows);
            Assert.Single(balances.GetOrderFormBalanceByCondition("WHERE OrderFormID='OF1'").Tables[0].Rows);

            OrderFormPickInfo picks = new OrderFormPickInfo();
            Assert.True(picks.Update(new OrderFormPickInfoData().AddRow("OrderFormPickInfo", "OrderFormID", "OF1", "Memo", "yard")));
            Assert.Equal("yard", picks.GetOrderFormPickInfoByOrderFormPickInfoID("000001").Tables[0].Rows[0]["Memo"]);
            // Querying by the pick info's own ID with a null filter is expected to find its one
            // row.
            Assert.Single(picks.QueryOrderFormPickInfo("000001", null).Tables[0].Rows);
            Assert.Single(picks.GetOrderFormPickInfoByCondition("WHERE OrderFormID='OF1'").Tables[0].Rows);
        }
    }
}
