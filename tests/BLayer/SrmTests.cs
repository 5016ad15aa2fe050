/*
 * Tests the four SRM document classes on work items of APPROVER3: loading, then approving or
 * rejecting through their Action methods. APPROVER3 exists only for one test. The field
 * initializer creates it for each test instance, and Dispose deletes it and resets the cache, so
 * other tests' lists stay as they are. The Act delegate gives the four Action methods one shape.
 * Run calls any of them with the same user, password, channel and comment, so one loop can decide
 * every document under SRMMajorVersion 6 and 7.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BLayer;
using BLayerCommon;
using Common.Utility;
using ExpressApproval.BLayer.Helper;
using ExpressApproval.Tests.BLayerCommon;
using SapStandIn;
using Xunit;
using Decision = ExpressApproval.BLayer.Helper.SRMHelperBase.ActionType;

namespace ExpressApproval.Tests.BLayer
{
    /// <summary>
    /// SRM documents of the stand-in SAP (a cart, a contract, a purchase order and a confirmation, each with a
    /// work item of APPROVER3). APPROVER3 is a portal user only while a test runs, so other tests' lists stay as they are.
    /// </summary>
    [Collection("Database")]
    public class SrmTests : StandInSapTest, IDisposable
    {
        /// <summary>
        /// Common GUID prefix. Headers end in 0001 to 0004 and their items in two more digits, e.g.
        /// G + "0011" belongs to the cart.
        /// </summary>
        const string G = "0050569A1B2C1EDC9F8A4C5D6E7F";
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets a freshly created user row.
        /// </summary>
        readonly UserProfile.tblUserRow a3 = Db.NewUser("APPROVER3");

        public void Dispose()
        {
            new User().DeleteByUserId(a3.UserId, a3.UserName);
            CacheEngine.ResetCache();
        }

        /// <summary>
        /// Matches the parameter list of ActionShoppingCart, ActionContract, ActionPurchaseOrder
        /// and ActionConfirmation, so a method group of each converts to it.
        /// </summary>
        delegate bool Act(string wi, string objKey, Decision type, out List<ValidationMsg> msgs, string user, string pwd, UserProfile.tblUserRow row,
            SAPSettings.AuthMethod auth, System.Web.HttpRequest request, CacheEngineBase.Channel channel, string comments, out bool notFound, int queueUserId);

        /// <summary>
        /// objKey is empty and the notFound result is discarded. Only the password varies between
        /// callers.
        /// </summary>
        bool Run(Act act, string wi, Decision type, out List<ValidationMsg> msgs, string pwd = "Approve#3") =>
            act(wi, "", type, out msgs, "APPROVER3", pwd, a3, SAPSettings.AuthMethod.UserPassword, null, CacheEngineBase.Channel.Portal, "Checked", out _, a3.UserId);

        [Fact]
        public void CartAndContractLoad()
        {
            var sc = new ShoppingCartNew("000000510001", "1000000501");
            Assert.Equal((G + "0001", "BUYER1", 1250m), (sc.Header.GetString("Guid"), sc.Header.GetString("Created_By"), sc.Header.GetDecimal("Total_Value")));
            Assert.Equal(new[] { "Printer toner black", "Repairs on the second floor" }, sc.Items.Select(i => i.GetString("DESCRIPTION")));
            // GetItemParentGuid maps an item number to its GUID, which the limit, account, vendor
            // and attachment lookups take.
            string limitItem = sc.GetItemParentGuid("0000000002");
            // The limit item has two accounts and no preferred vendor, so PreferredVendorName
            // returns an empty string rather than null.
            Assert.Equal((800m, 2, "Acme Office Supplies", ""), (sc.GetLimit(limitItem).GetDecimal("EXP_VALUE"), sc.GetAccounts(limitItem).Count,
                sc.PreferredVendorName(G + "0011"), sc.PreferredVendorName(limitItem)));
            Assert.Equal(("Toner for the second floor printers.\n", "Framework price list 2027 applies.\n"), (sc.ApprovalNotes, sc.InternalNotes));
            Assert.Equal("estimate.pdf", Assert.Single(sc.GetAttachments(limitItem)).GetString("PHIO_FNAME"));

            var ctr = new SRMContract("000000510002", G + "0002");
            Assert.Equal(("4400000601", 8400.50m, "Acme Office Supplies"), (ctr.ContractNumber, ctr.GrandTotal, ctr.Vendor.GetString("NAME")));
            Assert.Equal(("O 50000610", "O 50000611"), (ctr.PurchOrg, ctr.PurchGroup));
            Assert.Equal("Toner cartridges", ctr.GetItem(ctr.GetItemParentGuid("0000000002")).GetString("DESCRIPTION"));
            Assert.Equal(("Prices fixed for 12 months.\n", "80 g/m2 paper only.\n"), (ctr.ApprovalNotes(G + "0002"), ctr.InternalNotes(G + "0021")));
            Assert.True(ctr.HasAttachment(G + "0002"));
        }

        [Fact]
        public void PurchaseOrderAndConfirmationLoad()
        {
            var po = new SRMPurchaseOrder("000000510003", G + "0003");
            Assert.Equal(3, po.Items.Count);
            Assert.Equal((6300m, 1500m), (po.GrandTotal, po.GetLimit(po.GetItemParentGuid("0000000002")).GetDecimal("LIMIT")));
            Assert.Equal(("Contoso Hardware", "O 50000612"), (po.Vendor.GetString("NAME"), po.PurchGroup));
            Assert.Equal("0000476000", Assert.Single(po.GetAccountAssignment(G + "0032")).GetString("G_L_ACCT"));
            Assert.Equal("Offer", Assert.Single(po.GetAttachments(G + "0003")).GetString("DESCRIPTION"));
            Assert.Equal(("Equipment for the trainees starting in January.\n", "German keyboard layout.\n"), (po.ApprovalNotes(G + "0003"), po.InternalNotes(G + "0031")));

            var conf = new SRMConfirmation("000000510004", G + "0004");
            Assert.Equal(("5000000801", "O 50000610", "Contoso Hardware"), (conf.ConfirmationNo, conf.PurchOrg, conf.Vendor.GetString("NAME")));
            Assert.Equal(960m, conf.GetItem(conf.GetItemParentGuid("0000000001")).GetDecimal("VALUE"));
            Assert.Single(conf.GetAccountAssignment(G + "0041"));
            Assert.True(conf.HasAttachment(G + "0041"));
            Assert.Equal(("Installed on 14 December.\n", "Two hours overtime included.\n"), (conf.ApprovalNotes(G + "0004"), conf.InternalNotes(G + "0004")));
        }

        [Theory]
        [InlineData(6, Decision.Approve)]
        [InlineData(6, Decision.Reject)]
        [InlineData(7, Decision.Approve)]
        [InlineData(7, Decision.Reject)]
        public void EachDocumentIsDecidedThroughBothInterfaces(int version, Decision type)
        {
            With(SystemSetting.SettingKeyInt.SRMMajorVersion, version, () =>
            {
                // The objects are built inside With, so the version setting is in force both while
                // they load and while they act.
                var acts = new Dictionary<string, Act>
                {
                    { "000000510001", new ShoppingCartNew("000000510001", "1000000501").ActionShoppingCart },
                    { "000000510002", new SRMContract("000000510002", G + "0002").ActionContract },
                    { "000000510003", new SRMPurchaseOrder("000000510003", G + "0003").ActionPurchaseOrder },
                    { "000000510004", new SRMConfirmation("000000510004", G + "0004").ActionConfirmation }
                };
                foreach (var a in acts)
                {
                    // The joined messages become the failure text and name the work item that
                    // failed.
                    Assert.True(Run(a.Value, a.Key, type, out var msgs), a.Key + ": " + string.Join(" ", msgs.Select(m => m.Message)));
                    Assert.False(UserQueue.IsWorkflowItemInQueue(a.Key, a3.UserId, true));
                    // The action log's newest row for the work item says "Approval" or "Rejection"
                    // according to the decision.
                    Assert.Equal(type == Decision.Approve ? "Approval" : "Rejection",
                        Db.Scalar("SELECT Action FROM tblActionLog WHERE ItemId = @p0 ORDER BY LogId DESC LIMIT 1", a.Key));
                }
            });
            // SendNotificationToCreator is not switched on here, and no mail file is expected.
            Assert.Empty(Directory.GetFiles(MailDir));
        }

        [Fact]
        public void LockedDocumentsAreRefused()
        {
            // Adds a lock row to the SapSystem.Data XML for the cart and purchase order headers.
            // The arg is "100" followed by the header GUID, and the lock owner is MANAGER1.
            foreach (string guid in new[] { G + "0001", G + "0003" })
                SapSystem.Data.Element("locks").Add(new XElement("lock", new XAttribute("name", "CRMD_ORDERADM_H"), new XAttribute("arg", "100" + guid), new XAttribute("user", "MANAGER1")));
            Assert.False(Run(new ShoppingCartNew("000000510001", "1000000501").ActionShoppingCart, "000000510001", Decision.Approve, out var msgs));
            // The refusal names the lock owner's full name and user id. The message starts with
            // the document kind.
            Assert.Equal("This shopping cart is currently locked by Mia Manager (MANAGER1)", Assert.Single(msgs).Message);
            Assert.False(Run(new SRMPurchaseOrder("000000510003", G + "0003").ActionPurchaseOrder, "000000510003", Decision.Approve, out msgs));
            Assert.Equal("This purchase order is currently locked by Mia Manager (MANAGER1)", Assert.Single(msgs).Message);
            // A refused action leaves the work item queued.
            Assert.True(UserQueue.IsWorkflowItemInQueue("000000510003", a3.UserId, true));
        }

        [Theory]
        [InlineData(6)]
        [InlineData(7)]
        public void WrongPasswordFailsAndKeepsTheItem(int version)
        {
            // msgs must be definitely assigned before it is read after the lambda, because the
            // assignment inside the lambda does not count.
            List<ValidationMsg> msgs = null;
            With(SystemSetting.SettingKeyInt.SRMMajorVersion, version, () =>
                Assert.False(Run(new SRMContract("000000510002", G + "0002").ActionContract, "000000510002", Decision.Approve, out msgs, "wrong")));
            // Both versions report the same logon message prefix.
            Assert.StartsWith("Logon Exception: Name or password is incorrect", Assert.Single(msgs).Message);
            Assert.True(UserQueue.IsWorkflowItemInQueue("000000510002", a3.UserId, true));
        }

        [Theory]
        [InlineData(Decision.Approve, "approved")]
        [InlineData(Decision.Reject, "rejected")]
        public void CartCreatorIsMailedWhenTheSettingIsOn(Decision type, string outcome)
        {
            // A cart decision with the setting on sends one mail to the creator, whichever way it
            // goes.
            With(SystemSetting.SettingKeyBoolean.SendNotificationToCreator, true, () =>
                Assert.True(Run(new ShoppingCartNew("000000510001", "1000000501").ActionShoppingCart, "000000510001", type, out _)));
            string mail = Assert.Single(Mails("buyer1@example.com"));
            // The outcome word follows the decision.
            Assert.Contains("Shopping Cart 1000000501 has been " + outcome + " by First Last.", mail);
        }
    }
}
