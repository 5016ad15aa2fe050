using BLayerCommon;
using Xunit;

namespace ExpressApproval.Tests.BLayerCommon
{
    /// <summary>The business layer's SOAP calls to the started site's resources/Services.asmx (InternalURL).</summary>
    [Collection("Database")]
    public class ServiceHelperTests
    {
        [Fact]
        public void TheRunningSiteAnswersItsWebService()
        {
            Assert.Equal("ExpressApproval", ServiceHelper.ApplicationName());
            // approver1 is user 2 in the site's seeded database.
            Assert.True(new ServiceHelper().RefreshUserFilters(2));
        }
    }
}
