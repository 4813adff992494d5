/*
 * Tests the coagent rules: the factory, interface, invoice header and sales rules through
 * SaveAndFind, and the Coagent rule's ID sequence and lookups, with the save going through the
 * data access class Coagents.
 */
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using DormeVan.DataAccess;
using Xunit;

namespace DormeVan.Tests
{
    public class CoagentTests : SavedRowsTest
    {
        [Fact]
        public void CoagentFactoriesInterfacesInvoiceHeadersAndSalesAreSavedAndFound()
        {
            CoagentFactory factory = new CoagentFactory();
            // CoagentFactory.Update takes its set by ref, so a lambda passes it on.
            // CoagentInterface keeps given IDs, so generated is false for it.
            SaveAndFind(new CoagentFactoryData(), data => factory.Update(ref data), factory.GetCoagentFactoryByCoagentFactoryID, factory.GetCoagentFactoryByCondition, factory.QueryCoagentFactory, "CF0001", "CF0002", true);
            CoagentInterface coagentInterface = new CoagentInterface();
            SaveAndFind(new CoagentInterfaceData(), coagentInterface.Update, coagentInterface.GetCoagentInterfaceByCoagentInterfaceID, coagentInterface.GetCoagentInterfaceByCondition, coagentInterface.QueryCoagentInterface, "EDI", "FTP", false);
            CoagentInvoiceHeader header = new CoagentInvoiceHeader();
            SaveAndFind(new CoagentInvoiceHeaderData(), header.Update, header.GetCoagentInvoiceHeaderByCoagentInvoiceHeaderID, header.GetCoagentInvoiceHeaderByCondition, header.QueryCoagentInvoiceHeader, "000001", "000002", true);
            CoagentSales sales = new CoagentSales();
            SaveAndFind(new CoagentSalesData(), sales.Update, sales.GetCoagentSalesByCoagentSalesID, sales.GetCoagentSalesByCondition, sales.QueryCoagentSales, "000001", "000002", true);
        }

        [Fact]
        public void CoagentsGetSeqIDsAndAreFoundByIDAndCondition()
        {
            Coagent coagent = new Coagent();
            Assert.Equal("C00001", coagent.NextCoagentID());
            CoagentData data = new CoagentData();
            // NextCoagentID is called a second time here and gives C00002, so each call takes a
            // new number and C00001 is never stored.
            data.Tables["Coagent"].Rows.Add(coagent.NextCoagentID(), "Blue Line", "蓝线", "BLUE", "FS1");
            // Coagents is disposable, so the using block disposes it after the save. The two other
            // update arguments are passed as null.
            using (Coagents coagents = new Coagents())
            {
                Assert.True(coagents.UpdateCoagent(data, null, null));
            }

            Assert.Equal("FS1", coagent.GetCoagentByCoagentID("C00002").Tables["Coagent"].Rows[0]["FSID"]);
            Assert.Empty(coagent.GetCoagentByCoagentID("C00001").Tables["Coagent"].Rows);
            // The LIKE condition matches the row by a character from its CoagentNameCN value, and
            // the OR branch matches nothing.
            DataTable found = coagent.GetCoagentByCondition("WHERE CoagentNameCN LIKE '%蓝%' OR CoagentShort='X'").Tables["Coagent"];
            Assert.Equal("Blue Line", ((DataRow)Assert.Single(found.Rows))["CoagentNameEN"]);
        }
    }
}
