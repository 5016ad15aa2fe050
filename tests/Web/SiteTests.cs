/*
 * End-to-end tests that log in through Site as the seeded administrator and approvers. They cover
 * login, workflow mapping administration, approving, forwarding, the work list queues, licence
 * redirects and the mobile pages. All tests share the site's data and a decided item stays
 * decided, so each test picks items that no other test decides, and the forward test sends its
 * item back. Before reading links, tests call WorkList so the work list cache has loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace ExpressApproval.Tests.Web
{
    /// <summary>The jobs of the started site (http://127.0.0.1:8080/), driven over HTTP.</summary>
    public class SiteTests
    {
        /// <summary>
        /// Returns the item id after the last '=', for example "000000430011" from a link ending
        /// "WorkflowItemId=000000430011".
        /// </summary>
        private static string Id(string link) { return link.Split('=').Last(); }

        /// <summary>
        /// Returns the HTML of the grdItems table from its opening tag up to the first closing
        /// table tag, across lines, or an empty string when there is none.
        /// </summary>
        private static string Grid(Site s) { return Regex.Match(s.Html, "<table[^>]*id=\"grdItems\".*?</table>", RegexOptions.Singleline).Value; }

        [Fact]
        public void LogIn_ChecksThePassword_AndShowsTheUsersWorkList()
        {
            var s = new Site();
            s.Get("Default.aspx");
            // Without a session the site sends the browser to the login page.
            Assert.EndsWith("/Login.aspx", s.Url.AbsolutePath);
            s.Post("btnLogin", "txtUserName", "approver1", "txtPassword", "Wrong#1");
            Assert.Contains("The password is not correct.", s.Html);

            s.Post("btnLogin", "txtUserName", "approver1", "txtPassword", "Approve#1");
            Assert.EndsWith("/Default.aspx", s.Url.AbsolutePath);
            var list = s.WorkList("=000000430011");
            Assert.Contains(list, l => l.EndsWith("=000000430011"));
            Assert.DoesNotContain(list, l => l.EndsWith("=000000420041"));
        }

        [Fact]
        public void WorkflowMapping_AddsEditsDeletes_SwitchesKnownTypes_ForAdministratorsOnly()
        {
            var a = Site.LogIn("approver1", "Approve#1");
            a.Get("Admin/WorkflowMapping.aspx");
            // A default user who asks for the admin page is redirected to the home page.
            Assert.EndsWith("/Default.aspx", a.Url.AbsolutePath);

            var s = Site.LogIn("admin", "Admin#1");
            s.Get("Admin/WorkflowMapping.aspx");
            Assert.Contains("TS20000166", Grid(s));
            // The add click and the save are two postbacks, and each reads its fields from the
            // page the one before it returned.
            s.Post("btnAddType");
            s.Post("btnSave", "cboWorkflowType", "ServiceEntry", "txtBusObj", "ZWEBTEST", "txtExternalType", "TS99999901");
            Assert.Contains("TS99999901", Grid(s));

            // The grid's LoadScreen$N postback argument carries the new mapping's row index. That
            // N is reused to load the row for editing and later to delete it.
            string row = Regex.Match(Grid(s), "TS99999901.*?LoadScreen\\$(\\d+)", RegexOptions.Singleline).Groups[1].Value;
            s.PostBack("grdItems", "LoadScreen$" + row);
            Assert.Contains("value=\"ZWEBTEST\"", s.Html);
            // Only txtExternalType is changed; the other fields post back what the editor loaded,
            // so the row keeps ZWEBTEST.
            s.Post("btnSave", "txtExternalType", "TS99999902");
            Assert.Contains("TS99999902", Grid(s));
            Assert.DoesNotContain("TS99999901", Grid(s));

            s.PostBack("grdItems", "DeleteMap$" + row);
            Assert.DoesNotContain("ZWEBTEST", Grid(s));

            // Saves each value in turn and reloads the page to see it stored, ending with "No".
            foreach (string known in new[] { "Yes", "No" })
            {
                s.Post("cmdSaveSettings", "cboKnownWorkflowTypesOnly", known);
                s.Get("Admin/WorkflowMapping.aspx");
                Assert.Matches("<option selected=\"selected\" value=\"" + known + "\"", s.Html);
            }
        }

        [Fact]
        public void OtherApprove_ShowsTheItem_RefusesARejectionWithoutComments_AndCompletesADecision()
        {
            var s = Site.LogIn("approver1", "Approve#1");
            var list = s.WorkList();
            // Prefers an item listed under Other, else a service entry or requisition, which is
            // then opened through the Other page as well.
            string id = Id(list.FirstOrDefault(l => l.Contains("/Other/")) ?? list.First(l => l.Contains("/ServiceEntry/") || l.Contains("/PurchaseRequisition/")));
            s.Get("Other/Approve.aspx?WorkflowItemId=" + id);
            Assert.Matches("id=\"lblVendorName\">\\s*(BUS|FORM)\\w+", s.Html);
            Assert.Contains("APPROVER1", Regex.Match(s.Html, "<table[^>]*id=\"grdAssignedTo\".*?</table>", RegexOptions.Singleline).Value);

            // A rejection without comments is refused, which leaves the item open for the approval
            // below.
            s.Post("btnReject", "txtPassword", "Approve#1");
            Assert.Contains("Please provide rejection comments", s.Html);
            s.Post("btnApprove", "txtPassword", "Approve#1", "txtComments", "Fine.");
            Assert.Contains("The work item has been actioned.", s.Html);
            Assert.DoesNotContain(s.WorkList(), l => l.EndsWith("=" + id));
        }

        [Fact]
        public void Forward_MovesTheItemToAnotherSapUser_AndRefusesAnUnknownUser()
        {
            var s = Site.LogIn("approver2", "Approve#2");
            // Waits until an item under Other is listed, then takes the first one.
            string id = Id(s.WorkList("/Other/").First(l => l.Contains("/Other/")));
            s.Get("Other/Approve.aspx?WorkflowItemId=" + id);
            s.Post("cmdSend", "txtSelectUser", "NOBODY");
            Assert.Contains("SAP User was not found - NOBODY", s.Html);

            s.Post("cmdSend", "txtSelectUser", "APPROVER1", "txtCommentsForward", "Please take over.");
            Assert.EndsWith("/Default.aspx", s.Url.AbsolutePath);
            Assert.Contains("The work item has been forwarded to APPROVER1.", s.Html);
            Assert.DoesNotContain(s.WorkList(), l => l.EndsWith("=" + id));

            var a = Site.LogIn("approver1", "Approve#1");
            Assert.Contains(a.WorkList(), l => l.EndsWith("=" + id));
            a.Get("Other/Approve.aspx?WorkflowItemId=" + id);
            // Forwarding back to APPROVER2 restores the starting state, so the item is in
            // approver2's queue again for other tests and later runs.
            a.Post("cmdSend", "txtSelectUser", "APPROVER2");
            Assert.Contains("forwarded to APPROVER2.", a.Html);
            // The first session, s, is still logged in and now sees the item again.
            Assert.Contains(s.WorkList(), l => l.EndsWith("=" + id));
        }

        [Fact]
        public void WorkListTabs_EveryQueue_ListsBothApproversItemsForAnAdministrator()
        {
            var s = Site.LogIn("admin", "Admin#1");
            s.WorkList();
            // The administration button lists every user's items. The second page is read too,
            // because the items may be spread over pages.
            s.Post("btnAdministration");
            Assert.Contains("workflow items awaiting release in ExpressApproval.", s.Html);
            var all = s.Links();
            s.Get("Default.aspx?Page=2");
            all.AddRange(s.Links());
            Assert.Contains(all, l => l.EndsWith("=000000410011"));
            Assert.Contains(all, l => l.EndsWith("=000000420011"));
        }

        [Fact]
        public void WorkListTabs_AnotherUsersQueue_OnDesktopAndMobile_AndNoEveryQueueForADefaultUser()
        {
            var s = Site.LogIn("approver1", "Approve#1");
            s.WorkList();
            Assert.DoesNotContain("btnAdministration", s.Html);
            // Picks the other user's id from the option values of cboOtherUser by matching its
            // display text.
            s.Post("btnOtherUser", "cboOtherUser", Regex.Match(s.Html, "<option value=\"(\\d+)\">Ben Approver<").Groups[1].Value);
            Action othersQueue = () =>
            {
                Assert.Contains("Ben Approver has ", s.Html);
                Assert.Contains(s.Links(), l => l.EndsWith("=000000420011"));
                Assert.DoesNotContain(s.Links(), l => l.EndsWith("=000000410011"));
            };
            othersQueue();
            // The mobile list must show the same chosen queue without choosing it again.
            s.Get("Mobile/Default.aspx");
            othersQueue();
        }

        [Fact]
        public void LicensedPage_RedirectsToTheLicenceErrorPage()
        {
            var s = Site.LogIn("approver1", "Approve#1");
            s.Get("PurchaseOrder/Approve.aspx?WorkflowItemId=000000410011");
            // The purchase order page has no licence here, so it redirects to the error page with
            // id=WorkflowLicense.
            Assert.Equal("/resources/ErrorPage.aspx", s.Url.AbsolutePath);
            Assert.Equal("?id=WorkflowLicense", s.Url.Query);
        }

        [Fact]
        public void Mobile_ListsTheItems_DecidesAnItemThroughTheActionControl_AndKeepsTheLicenceCheck()
        {
            var s = Site.LogIn("approver2", "Approve#2");
            s.WorkList();
            // Turns each mobile approval link into "Type=id", for example
            // "PurchaseOrder=000000430011", taking the type from the folder in the mobile path.
            Func<List<string>> mobile = () => Regex.Matches(s.Get("Mobile/Default.aspx"), "href=\"[^\"]*/Mobile/(\\w+)/Approve\\.aspx\\?WorkflowItemId=(\\d+)\"").Cast<Match>()
                .Select(m => m.Groups[1].Value + "=" + m.Groups[2].Value).ToList();
            var list = mobile();
            Assert.Contains("PurchaseOrder=000000430011", list);
            Assert.DoesNotContain(list, l => l.EndsWith("=000000410011"));

            // Not 420061 (the forward test's) nor 430011 (approver1's too): an item the mobile list sends to Other, else a requisition or sales order.
            string id = Id(list.FirstOrDefault(l => l.StartsWith("Other=") && !l.EndsWith("=000000420061"))
                ?? list.First(l => l.StartsWith("PurchaseRequisition=") || l.StartsWith("SalesOrder=")));
            s.Get("Mobile/Other/Approve.aspx?WorkflowItemId=" + id);
            Assert.Matches("id=\"lblBusObject\">(BUS|FORM)\\w+", s.Html);
            // Approves through the mobile Other page; afterwards the item must be missing from a
            // freshly fetched mobile list.
            s.Post("btnApprove", "txtPassword", "Approve#2", "txtComments", "Fine.");
            Assert.Contains("The work item has been actioned.", s.Html);
            Assert.DoesNotContain(mobile(), l => l.EndsWith("=" + id));

            // Mobile pages check the licence as the desktop pages do, but redirect to the mobile
            // error page.
            s.Get("Mobile/PurchaseOrder/Approve.aspx?WorkflowItemId=000000420011");
            Assert.Equal("/resources/MobileErrorPage.aspx", s.Url.AbsolutePath);
        }

        [Fact]
        public void MobileSalesOrderConditions_OpenedBeforeTheOrder_SendsTheUserToTheOrdersApprovePage()
        {
            // The approve page, which loads the order, is licensed: here it shows the licence error page.
            var s = Site.LogIn("approver1", "Approve#1");
            s.Get("Mobile/SalesOrder/Conditions.aspx?WorkflowItemId=000000410041&LineItemNo=000010");
            // Site follows the whole redirect chain, so only its last page, with its query, is
            // checked here.
            Assert.Equal("/resources/MobileErrorPage.aspx?id=WorkflowLicense", s.Url.PathAndQuery);
        }
    }
}
