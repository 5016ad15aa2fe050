using System;
using System.Linq;
using ExpressApproval.BLayer.Helper;
using SapStandIn;
using Xunit;

namespace ExpressApproval.Tests.BLayer
{
    /// <summary>Service entry approval page's business calls on the stand-in SAP (SES 1000000301 of approver1).</summary>
    [Collection("Database")]
    public class ServiceEntryTests
    {
        [Fact]
        public void PageShowsServiceLinesWithTheirAccountAssignmentAndThePurchaseOrder()
        {
            SapSystem.Reload();
            var se = new ServiceEntryInfo("000000410051", "1000000301");
            Assert.Equal(("1000000301", "Office cleaning December"), (se.EntrySheetId, se.Header.GetString("Short_Text")));
            Assert.Equal(new[] { "0000000002", "0000000003" }, se.Items.Select(i => i.GetString("LINE_NO")));
            var item = se.GetItem("0000000003");
            Assert.Equal("Window cleaning", item.GetString("Short_Text"));
            // Each line has its own account assignment (serial 01 for line 2, 02 for line 3) in the same package.
            Assert.Equal(new[] { "0000004100", "0000004200" }, se.Items.Select(i => se.GetAccountAssignment(i.GetString("Pckg_No"), i.GetString("LINE_NO")).GetString("CostCenter")));
            Assert.Equal("4500000101", se.PO.Header.Po_Number);
            Assert.Throws<Exception>(() => se.GetItem("0000000001"));
            Assert.Null(se.GetAccountAssignment("0000000100", "0000000001"));
        }
    }
}
