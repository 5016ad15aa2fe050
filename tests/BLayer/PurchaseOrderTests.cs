/*
 * Exercises PurchaseOrderInfo on the SapStandIn documents through the StandInSapTest base: loading
 * 4500000101, releasing by code with ApprovePurchaseOrder and rejecting with RejectPurchaseOrder.
 * The Approve and Reject helpers fix the approver, authentication method and channel, so each test
 * varies only the work item, password, release code and optional vendor-process fields. After an
 * action a test builds a new PurchaseOrderInfo to read the state SAP holds at that point. It then
 * checks the side effects in the user queue, the tblActionLog table and the mail folder. Because
 * the class is in the xUnit "Database" collection, it never runs in parallel with other classes in
 * that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BLayer;
using BLayerCommon;
using Common.Utility;
using ExpressApproval.BLayer.Helper;
using ExpressApproval.Tests.BLayerCommon;
using SapStandIn;
using Xunit;
using Key = BLayerCommon.SystemSetting.SettingKeyBoolean;

namespace ExpressApproval.Tests.BLayer
{
    [Collection("Database")]
    public class PurchaseOrderTests : StandInSapTest
    {

        /// <summary>
        /// Calls ApprovePurchaseOrder as SAP user APPROVER1 with a1's user id. code becomes the
        /// only entry in the release code list. vp, oRef and vendor carry the vendor-process
        /// choice, the value later read back as Our_Ref, and the vendor number that SAP checks (999
        /// is refused as unknown).
        /// </summary>
        bool Approve(PurchaseOrderInfo po, string wi, string pwd, out ReleasePO.BAPIRETURNTable ret, string code, string comment = "", bool vp = false, string oRef = "", string vendor = "")
        {
            // ret is filled by the call through ref. Error later expects exactly one BAPIRETURN
            // row in it.
            ret = new ReleasePO.BAPIRETURNTable();
            return po.ApprovePurchaseOrder(wi, ref ret, "APPROVER1", pwd, "Anna", "Approver", a1.UserId, SAPSettings.AuthMethod.UserPassword, null,
                CacheEngineBase.Channel.Portal, comment, false, new List<string> { code }, vp, oRef, vendor);
        }

        /// <summary>
        /// Single throws when SAP returns no message or several messages. Each refusal test
        /// therefore also proves that exactly one message came back.
        /// </summary>
        static string Error(ReleasePO.BAPIRETURNTable ret) => ret.Cast<ReleasePO.BAPIRETURN>().Single().Message;

        /// <summary>
        /// The password follows the user name: APPROVER1 gets Approve#1 and any other user gets
        /// Approve#2. The code list is omitted, unlike in Approve.
        /// </summary>
        static bool Reject(string po, string wi, string user, int userId, string comment, out List<ValidationMsg> msgs) =>
            new PurchaseOrderInfo(po).RejectPurchaseOrder(wi, out msgs, user, user == "APPROVER1" ? "Approve#1" : "Approve#2", "F", "L", userId,
                SAPSettings.AuthMethod.UserPassword, null, CacheEngineBase.Channel.Portal, comment);

        [Fact]
        public void LoadShowsHeaderItemsTotalsTextsApproversAndCodes()
        {
            var po = new PurchaseOrderInfo("4500000101");
            Assert.Equal(("NB", "Northwind Services", "Hamburg", "1"), (po.Header.Doc_Type, po.Header.Vend_Name, po.Address.City_Code, po.Header.Rel_Ind));
            Assert.Equal(2, po.Items.Count);
            Assert.Equal((11050m, 11040m, 10m), (po.TotalPOValue, po.TotalEffectiveValue, po.TotalNodDeductibleTaxValue));
            Assert.Equal(("Cleaning supplies", "00020"), (po.GetLineItemRecord("00020").Short_Text, po.GetAccountAssignmentRecord("00020").Po_Item));
            Assert.Equal("Cleaning contract for the head office, 2027\n", po.HeaderText);
            Assert.EndsWith("\nBudget checked, fine.\n", po.HeaderNote);
            Assert.Equal(("Monthly office and window cleaning\n", "Service entry sheet each month\n"), (po.GetItemText("00010"), po.GetMaterialPOText("00010")));
            Assert.Equal(new[] { "Ben Approver" }, po.GetApprovedByList().Select(p => p.FullName));
            // 4500000101 already carries one approval and has only A2 outstanding. The
            // final-release and refusal tests rely on this.
            Assert.Equal(new[] { "A2" }, po.GetNextReleaseCodes());
            var options = po.GetVendorProcessOptionList();
            // The ALT INV PTY option requires a partner, which is why the final release below
            // passes a vendor number with it.
            Assert.True(po.GetVendorProcessOptionRecord(options.Single(o => o.SAPValue == "ALT INV PTY").VendorProcessId).PartnerReqFlag);
            Assert.False(po.IsNonNominatedProcessEnabled);
        }

        [Fact]
        public void OneCodeReleasesPartlyTheLastReleasesMailsTheCreatorAndEndsTheItem()
        {
            var po = new PurchaseOrderInfo("4500000102");
            Assert.True(Approve(po, "000000410071", "Approve#1", out _, "A1", "Looks fine"));
            po = new PurchaseOrderInfo("4500000102");
            Assert.Equal("1", po.Header.Rel_Ind);
            Assert.Equal(new[] { "A2" }, po.GetNextReleaseCodes());
            // The approval comment is appended to the header note after a blank CRLF line.
            Assert.EndsWith("\r\n\r\nLooks fine\n", po.HeaderNote);

            // SendNotificationToCreator is on only inside With. The folder is expected to hold
            // exactly one mail afterwards.
            With(Key.SendNotificationToCreator, true, () =>
                Assert.True(Approve(new PurchaseOrderInfo("4500000101"), "000000410011", "Approve#1", out _, "A2", "", true, "ALT INV PTY", "100003")));
            po = new PurchaseOrderInfo("4500000101");
            Assert.Equal(("R", "ALT INV PTY"), (po.Header.Rel_Ind, po.Header.Our_Ref));
            // Replace joins lines wrapped as CRLF plus a space, so the sentence can be matched as
            // one line.
            Assert.Contains("Purchase order 4500000101 has been approved by Anna Approver.", File.ReadAllText(Directory.GetFiles(MailDir).Single()).Replace("\r\n ", " "));
            Assert.False(UserQueue.IsWorkflowItemInQueue("000000410011", a1.UserId, true));
            // The newest log row for the document records the code just used.
            Assert.Equal("A2", Db.Scalar("SELECT ReleaseCode FROM tblActionLog WHERE ItemId = '4500000101' ORDER BY LogId DESC LIMIT 1"));
            // A second approval of the fully released order is refused with its own message rather
            // than a SAP release error.
            Assert.False(Approve(po, "000000410011", "Approve#1", out var ret, "A2"));
            Assert.Equal("This purchase order has already been approved", Error(ret));
        }

        [Fact]
        public void WrongPasswordCodesNotOutstandingAndUnknownVendorAreRefused()
        {
            var po = new PurchaseOrderInfo("4500000102");
            Assert.False(Approve(po, "000000410071", "wrong", out var ret, "A1"));
            Assert.Contains("password", Error(ret));
            Assert.False(Approve(po, "000000410071", "Approve#1", out ret, "A2"));
            Assert.Equal("Release Prerequisite Not Satisfied (PREREQUISITE_FAIL).", Error(ret));
            Assert.False(Approve(new PurchaseOrderInfo("4500000101"), "000000410011", "Approve#1", out ret, "A1"));
            Assert.Equal("Release Already Effected (RELEASE_ALREADY_POSTED).", Error(ret));
            // The unknown vendor "999" comes back padded to ten digits in SAP's message.
            Assert.False(Approve(po, "000000410071", "Approve#1", out ret, "A1", "", true, "ALT INV PTY", "999"));
            Assert.Equal("Error updating PO. Error (321) Vendor 0000000999 does not exist", Error(ret));
            // After four refusals the work item is still queued for a1.
            Assert.NotNull(UserQueue.GetByWorkItem("000000410071", a1.UserId));
        }

        [Fact]
        public void RejectSetsTheStatusAndEndsTheItem()
        {
            Assert.True(Reject("4500000104", "000000430011", "APPROVER1", a1.UserId, "Too expensive", out var msgs));
            Assert.False(UserQueue.IsWorkflowItemInQueue("000000430011", a2.UserId, true));
            Assert.EndsWith("Too expensive\n", new PurchaseOrderInfo("4500000104").HeaderNote);
            // After rejection, a later approval is refused with wording that differs from the
            // already-approved case.
            Assert.False(Approve(new PurchaseOrderInfo("4500000104"), "000000430011", "Approve#1", out var ret, "A1"));
            Assert.Equal("This purchase order has already been rejected", Error(ret));
            Assert.False(Reject("4500000104", "000000430011", "APPROVER1", a1.UserId, "", out msgs));
            Assert.Equal("This Purchase Order is already rejected.", msgs.Single().Message);
        }
    }
}
