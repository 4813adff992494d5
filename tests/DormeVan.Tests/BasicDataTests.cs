/*
 * Tests that each simple lookup rule saves rows and reads them back by ID, by a WHERE clause and
 * by a text search. SavedRowsTest.SaveAndFind holds the shared pattern. It takes a fresh typed
 * data set plus the rule's update, by-ID, by-condition and query methods as delegates, inserts two
 * rows and checks what each read returns. Rules that generate IDs pass generated = true along with
 * the IDs they are expected to issue, and rules that keep given IDs pass false. A few tests add
 * checks for one rule only, such as finding the exchange rate in force on a given day.
 */
using System;
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public abstract class SavedRowsTest : DatabaseTest
    {
        /// <summary>
        /// Assumes the first table of data has its ID as the first column and also has a Memo
        /// column. byCondition takes a full clause starting with WHERE, while query takes a search
        /// term and an optional extra condition written without WHERE. When generated is true, id1
        /// and id2 must be the first two IDs the rule hands out, which holds only if the table is
        /// empty when the call starts.
        /// </summary>
        protected static void SaveAndFind(DataSet data, Func<DataSet, bool> update, Func<string, DataSet> byID,
            Func<string, DataSet> byCondition, Func<string, string, DataSet> query, string id1, string id2, bool generated)
        {
            DataTable table = data.Tables[0];
            string idColumn = table.Columns[0].ColumnName;
            DataRow first = table.NewRow();
            // A null ID lets the save assign one. The rows are added in order, so id1 goes to
            // Alpha and id2 goes to Beta.
            first[idColumn] = generated ? null : id1;
            first["Memo"] = "Alpha";
            table.Rows.Add(first);
            DataRow second = table.NewRow();
            second[idColumn] = generated ? null : id2;
            second["Memo"] = "Beta";
            table.Rows.Add(second);
            Assert.True(update(data));

            Assert.Equal("Alpha", byID(id1).Tables[0].Rows[0]["Memo"]);
            // An ID with no row gives an empty table rather than an exception.
            Assert.Empty(byID("none").Tables[0].Rows);
            Assert.Equal(id2, byCondition("WHERE Memo='Beta'").Tables[0].Rows[0][idColumn]);
            // lph is only a fragment of Alpha, so query is expected to match part of a value.
            // Assert.Single also proves that Beta is not matched.
            Assert.Equal(id1, ((DataRow)Assert.Single(query("lph", null).Tables[0].Rows))[idColumn]);
            // Searching by the ID with an extra condition shows that the term is matched against
            // the ID column too, and that the condition narrows the result.
            Assert.Single(query(id2, "Memo='Beta'").Tables[0].Rows);
            // A term holding quotes and an always-true comparison must find nothing, so the term
            // has to be treated as literal text rather than joined into the SQL.
            Assert.Empty(query("' OR '1'='1", null).Tables[0].Rows);
        }
    }

    public class BasicDataTests : SavedRowsTest
    {
        [Fact]
        public void MoneyTypesAreSavedAndFound()
        {
            MoneyType moneyType = new MoneyType();
            MoneyTypeData data = new MoneyTypeData();
            // MoneyType rows take the code as their only given value and keep it as the ID.
            data.Tables["MoneyType"].Rows.Add("USD");
            data.Tables["MoneyType"].Rows.Add("HKD");
            Assert.True(moneyType.Update(data));
            Assert.Single(moneyType.GetMoneyTypeByMoneyTypeID("USD").Tables["MoneyType"].Rows);
            // WHERE 1=1 matches every row, so the count checks that both rows were stored.
            Assert.Equal(2, moneyType.GetMoneyTypeByCondition("WHERE 1=1").Tables["MoneyType"].Rows.Count);
        }

        [Fact]
        public void ExchangeRatesAreSavedAndGiveTheRateInForce()
        {
            ExchangeRate exchangeRate = new ExchangeRate();
            SaveAndFind(new ExchangeRateData(), exchangeRate.Update, exchangeRate.GetExchangeRateByExchangeRateID,
                exchangeRate.GetExchangeRateByCondition, exchangeRate.QueryExchangeRate, "ER00001", "ER00002", true);
            // Two USD rates, an earlier one and a later one, each with its own start day, are
            // saved for the lookups below.
            ExchangeRateData data = new ExchangeRateData();
            data.ExchangeRate.Rows.Add(null, "USD", 7.1m, new DateTime(2024, 1, 1), null);
            data.ExchangeRate.Rows.Add(null, "USD", 7.2m, new DateTime(2024, 6, 1), null);
            exchangeRate.Update(data);

            DataTable rates = exchangeRate.GetExchangeRateByCondition("WHERE MoneyTypeID='USD'").ExchangeRate;
            // RMB is the base currency, so its rate is 1 even though the table holds no RMB rows
            // and the day is before every rate.
            Assert.Equal(1m, GHelper.GetExchangeRateToRMB(rates, "RMB", new DateTime(2020, 1, 1)));
            // The day before the later rate starts still gets the earlier rate, 7.1.
            Assert.Equal(7.1m, GHelper.GetExchangeRateToRMB(rates, "USD", new DateTime(2024, 5, 31)));
            // On the start day itself the later rate, 7.2, is in force, so the start day is
            // inclusive.
            Assert.Equal(7.2m, GHelper.GetExchangeRateToRMB(rates, "USD", new DateTime(2024, 6, 1)));
            // Before the first USD rate starts, none is in force, and 0 is returned instead of an
            // exception.
            Assert.Equal(0m, GHelper.GetExchangeRateToRMB(rates, "USD", new DateTime(2023, 12, 31)));
        }

        [Fact]
        public void PortsAreSavedAndFound()
        {
            Port port = new Port();
            SaveAndFind(new PortData(), port.Update, port.GetPortByPortID, port.GetPortByCondition, port.QueryPort, "P00001", "P00002", true);
            // Reading a saved row back and editing it exercises Update on a modified row rather
            // than on an insert.
            PortData data = port.GetPortByPortID("P00002");
            data.Tables["Port"].Rows[0]["PortName"] = "Ningbo";
            port.Update(data);
            // The new name is found by a fragment, so the edit reached the database and Query
            // searches PortName.
            Assert.Equal("P00002", port.QueryPort("ingb", null).Tables["Port"].Rows[0]["PortID"]);
        }

        [Fact]
        public void LineDefsAreSavedAndFound()
        {
            LineDef lineDef = new LineDef();
            SaveAndFind(new LineDefData(), lineDef.Update, lineDef.GetLineDefByLineDefID, lineDef.GetLineDefByCondition, lineDef.QueryLineDef, "LD00001", "LD00002", true);
        }

        [Fact]
        public void ContainerSizesTakeTheirChineseNameAsID()
        {
            ContainerSize containerSize = new ContainerSize();
            ContainerSizeData data = new ContainerSizeData();
            // The first column is left null and the row is found by its second value, 40HQ, so the
            // ID is taken from that column on save. TUnit 2.5 is then read back by that ID.
            data.Tables["ContainerSize"].Rows.Add(null, "40HQ", 2.5m, "high cube");
            Assert.True(containerSize.Update(data));
            Assert.Equal(2.5m, containerSize.GetContainerSizeByContainerSizeID("40HQ").Tables["ContainerSize"].Rows[0]["TUnit"]);
            Assert.Single(containerSize.GetContainerSizeByCondition("WHERE TUnit>2").Tables["ContainerSize"].Rows);
            // cube appears only in the last value, so Query also searches that text column.
            Assert.Single(containerSize.QueryContainerSize("cube", null).Tables["ContainerSize"].Rows);
        }

        [Fact]
        public void HelperCodesAreSavedAndFound()
        {
            HelperCode helperCode = new HelperCode();
            SaveAndFind(new HelperCodeData(), helperCode.Update, helperCode.GetHelperCodeByHelperCodeID, helperCode.GetHelperCodeByCondition, helperCode.QueryHelperCode, "000001", "000002", true);
        }

        [Fact]
        public void CodeTableMngInfoHoldsTablesAndDetails()
        {
            CodeTableMng mng = new CodeTableMng();
            // The table rule and the detail rule each get two rows here. Their IDs are generated
            // separately, so both start at 000001.
            SaveAndFind(new CodeTableMngData(), mng.Update, mng.GetCodeTableMngByCodeTableMngID, mng.GetCodeTableMngByCondition, mng.QueryCodeTableMng, "000001", "000002", true);
            CodeTableMngDetail detail = new CodeTableMngDetail();
            SaveAndFind(new CodeTableMngDetailData(), detail.Update, detail.GetCodeTableMngDetailByCodeTableMngDetailID, detail.GetCodeTableMngDetailByCondition, detail.QueryCodeTableMngDetail, "000001", "000002", true);

            // GetCodeTableMngInfo returns both tables in one data set.
            DataSet info = mng.GetCodeTableMngInfo();
            Assert.Equal(2, info.Tables["CodeTableMng"].Rows.Count);
            Assert.Equal(2, info.Tables["CodeTableMngDetail"].Rows.Count);
            // The returned set has no pending changes. Saving it later therefore sends only rows
            // edited after the read, and not the loaded rows as new inserts.
            Assert.False(info.HasChanges());
        }

        [Fact]
        public void FileConfigsKeepTheirGivenIDs()
        {
            FileConfig fileConfig = new FileConfig();
            // FileConfig keeps the IDs it is given, so generated is false and Upload and Archive
            // are stored as written.
            SaveAndFind(new FileConfigData(), fileConfig.Update, fileConfig.GetFileConfigByFileConfigID, fileConfig.GetFileConfigByCondition, fileConfig.QueryFileConfig, "Upload", "Archive", false);
        }

        [Fact]
        public void FinanceSystemTypesAreSavedAndFound()
        {
            FinanceSystemType type = new FinanceSystemType();
            SaveAndFind(new FinanceSystemTypeData(), type.Update, type.GetFinanceSystemTypeByFinanceSystemTypeID, type.GetFinanceSystemTypeByCondition, type.QueryFinanceSystemType, "000001", "000002", true);
        }

        [Fact]
        public void CJobTypeFeeTypesAreSavedAndFound()
        {
            CJobTypeFeeType type = new CJobTypeFeeType();
            SaveAndFind(new CJobTypeFeeTypeData(), type.Update, type.GetCJobTypeFeeTypeByCJobTypeFeeTypeID, type.GetCJobTypeFeeTypeByCondition, type.QueryCJobTypeFeeType, "000001", "000002", true);
        }

        [Fact]
        public void HKETrucksAreSavedAndFound()
        {
            HKETruck truck = new HKETruck();
            // HKETruck.Update takes its data set by ref, which a Func<DataSet, bool> cannot bind
            // to directly, so a lambda passes its own parameter by ref.
            SaveAndFind(new HKETruckData(), data => truck.Update(ref data), truck.GetHKETruckByHKETruckID, truck.GetHKETruckByCondition, truck.QueryHKETruck, "000001", "000002", true);
        }

        [Fact]
        public void VoucherKISsAreSavedAndFound()
        {
            VoucherKIS voucher = new VoucherKIS();
            VoucherKISData data = new VoucherKISData();
            // VoucherKIS rows hold only their given ID.
            data.Tables["VoucherKIS"].Rows.Add("K1");
            data.Tables["VoucherKIS"].Rows.Add("K2");
            Assert.True(voucher.Update(data));
            // The condition compares IDs as strings, so K2 is the only row after K1.
            Assert.Equal("K2", voucher.GetVoucherKISByCondition("WHERE VoucherKISID>'K1'").Tables["VoucherKIS"].Rows[0]["VoucherKISID"]);
        }

        [Fact]
        public void JobLogTypesKeepTheirGivenIDs()
        {
            JobLogType type = new JobLogType();
            SaveAndFind(new JobLogTypeData(), type.Update, type.GetJobLogTypeByJobLogTypeID, type.GetJobLogTypeByCondition, type.QueryJobLogType, "Booked", "Loaded", false);
        }
    }
}
