using Xunit;

namespace ExpressApproval.Tests.Web
{
    /// <summary>The approval pages' more-details part and the jQuery that the requisition and sales order pages load, in the started site.</summary>
    public class ApprovePageTests
    {
        [Fact]
        public void OtherApprove_ShowsMoreDetailsCollapsed_OpensItOnAClick_AndTheSiteServesJQuery()
        {
            // 430011 (approver1's and approver2's) is decided by no other test.
            var s = Site.LogIn("approver1", "Approve#1");
            s.WorkList("=000000430011");
            s.Get("Other/Approve.aspx?WorkflowItemId=000000430011");
            Assert.Contains("<div id=\"pnlMoreDetails\" style=\"display:none;\">", s.Html);
            Assert.Contains("getElementById('pnlMoreDetails')", s.Html);
            Assert.Contains("on('lnkMoreDetails',2);", s.Html);

            Assert.Contains("jQuery", s.Get("javascript/jquery/jquery.min.js"));
        }
    }
}
