/*
 * Checks that a Template starts at version 1 and counts each later save, and runs TemplateScript
 * and TextTemplate through the same SaveAndFind helper with their own Update, get-by-ID,
 * get-by-condition and query methods.
 */
using System.Data;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class TemplateTests : SavedRowsTest
    {
        [Fact]
        public void TemplatesStartAtVersionOneAndCountEachChange()
        {
            Template template = new Template();
            DataSet data = new TemplateData();
            // The first and third columns are left null for the save to fill; the template read
            // back has ID T00001.
            data.Tables["Template"].Rows.Add(null, "Bill of lading", null);
            Assert.True(template.Update(ref data));
            data.Tables["Template"].Rows[0]["TemplateDesc"] = "Sea bill of lading";
            // This second save of the edited row is what raises VersionNumber from 1 to 2.
            template.Update(ref data);

            DataRow row = template.GetTemplateByTemplateID("T00001").Tables["Template"].Rows[0];
            Assert.Equal(2, row["VersionNumber"]);
            Assert.Equal("Sea bill of lading", row["TemplateDesc"]);
            Assert.Single(template.GetTemplateByCondition("WHERE VersionNumber=2").Tables["Template"].Rows);
            Assert.Single(template.QueryTemplate("Sea", null).Tables["Template"].Rows);
        }

        [Fact]
        public void TemplateScriptsAndTextTemplatesAreSavedAndFound()
        {
            TemplateScript script = new TemplateScript();
            // Both kinds of rows go through identical checks, differing only in the expected IDs
            // and the final flag passed.
            SaveAndFind(new TemplateScriptData(), script.Update, script.GetTemplateScriptByTemplateScriptID, script.GetTemplateScriptByCondition, script.QueryTemplateScript, "000001", "000002", true);
            TextTemplate text = new TextTemplate();
            SaveAndFind(new TextTemplateData(), text.Update, text.GetTextTemplateByTextTemplateID, text.GetTextTemplateByCondition, text.QueryTextTemplate, "Notice", "Invoice", false);
        }
    }
}
