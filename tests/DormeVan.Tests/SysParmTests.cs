/*
 * Checks that a system parameter saved through SysParm can be read back, edited and saved again,
 * that an unknown parameter ID reads as an empty string, and that GetSysTime returns a time within
 * a minute of the local clock.
 */
using System;
using DormeVan.BusinessRules;
using DormeVan.Common.Data;
using Xunit;

namespace DormeVan.Tests
{
    public class SysParmTests : DatabaseTest
    {
        [Fact]
        public void UpdatedParameterIsReadBackAndTimeComesFromDatabase()
        {
            SysParm sysParm = new SysParm();
            SysParmData data = new SysParmData();
            data.Tables["SysParm"].Rows.Add("CompanyName", "DormeVan");
            Assert.True(sysParm.Update(data));

            SysParmData saved = sysParm.GetSysParmBySysParmID("CompanyName");
            saved.Tables["SysParm"].Rows[0]["SysParmValue"] = "DormeVan Logistics";
            sysParm.Update(saved);

            Assert.Equal("DormeVan Logistics", sysParm.GetSysParmValueBySysParmID("CompanyName"));
            // An unknown parameter gives an empty string, not null and not an exception.
            Assert.Equal("", sysParm.GetSysParmValueBySysParmID("Missing"));
            Assert.InRange(sysParm.GetSysTime(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }
    }
}
