/*
 * Tests PurchaseRequisitionInfo on requisitions at header level and at item level. Load resolves
 * the document from the user's queue row, so it only works while the work item is still queued; a
 * null row makes the ItemId access throw. Codes flattens GetNextReleaseCodes into comparable
 * strings. Approve sends release codes as "item|code" strings. After each action the tests check
 * pending codes, the queue and the creator mail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using BLayer;
using BLayerCommon;
using Common.Utility;
using ExpressApproval.BLayer;
using ExpressApproval.BLayer.Helper;
using ExpressApproval.Tests.BLayerCommon;
using SapStandIn;
using Xunit;

namespace ExpressApproval.Tests.BLayer
{
    /// <summary>Requisition approval pages' business calls on the stand-in SAP: PR 0010000201 (header level, overall
    /// release) and 0010000202 item 00010 of approver1, 0010000204 item 00010 of approver2.</summary>
    [Collection("Database")]
    public class PurchaseRequisitionTests : StandInSapTest
    {
        const SAPSettings.AuthMethod Pwd = SAPSettings.AuthMethod.UserPassword;

        /// <summary>
        /// The queue row's ItemId is either the ten-digit requisition number or that number
        /// followed by a five-digit item (001000020200010). The first test shows this choosing
        /// header-level or item-level loading.
        /// </summary>
        PurchaseRequisitionInfo Load(string wi, UserProfile.tblUserRow user) => new PurchaseRequisitionInfo(UserQueue.GetByWorkItem(wi, user.UserId).ItemId, false);

        /// <summary>
        /// Each row becomes "item code IsRejected OverallApproval", e.g. "00010 A2 False True".
        /// After a rejection the code column reads "Rejected".
        /// </summary>
        static string[] Codes(PurchaseRequisitionInfo pr) =>
            pr.GetNextReleaseCodes().Rows.Cast<DataRow>().Select(r => $"{r["LineItemNo"]} {r["ReleaseCode"]} {r["IsRejected"]} {r["OverallApproval"]}").ToArray();

        /// <summary>
        /// Each code is "item|code", e.g. "00010|A2", passed in the order given. msgs is created
        /// here because the call fills it by ref.
        /// </summary>
        bool Approve(PurchaseRequisitionInfo pr, string wi, UserProfile.tblUserRow user, string pwd, out List<ValidationMsg> msgs, params string[] codes)
        {
            msgs = new List<ValidationMsg>();
            return pr.ApprovePurchaseReq(wi, ref msgs, user.SAPUserName, pwd, user, Pwd, null, CacheEngineBase.Channel.Web, "ok", codes.ToList());
        }

        [Fact]
        public void PagesLoadThePrAtHeaderAndAtItemLevel()
        {
            var h = Load("000000410021", a1);
            // At header level LineItemNo is empty and PRNumber is not checked; only the ten-digit
            // short number identifies the document.
            Assert.Equal((true, "0010000201", ""), (h.IsHeaderLevelApproval, h.PRNumberShort, h.LineItemNo));
            Assert.Equal(new[] { "00010", "00020" }, h.Items.Cast<GetDetails.BAPIEBAN>().Select(i => i.Preq_Item));
            Assert.Equal(("Desk", 5m, "BUYER1"), (h.GetLineItemRecord("00020").Short_Text, h.GetLineItemRecord("00020").Quantity, h.Items[0].Created_By));
            Assert.Equal("Furniture for the new project office in building B.", h.GetHeaderText());
            Assert.Equal(("Ergonomic, black, with armrests.", "", "Deliver to room B 2.14."), (h.GetItemText("00010"), h.GetItemNote("00010"), h.GetItemNote("00020")));
            Assert.Equal("Mia", Assert.Single(h.GetApprovedByList("00010")).FirstName);

            var i = Load("000000410031", a1);
            // At item level PRNumber is the short number plus the item, 0010000202 + 00010, and
            // Items holds just that one line.
            Assert.Equal((false, "001000020200010", "0010000202", "00010"), (i.IsHeaderLevelApproval, i.PRNumber, i.PRNumberShort, i.LineItemNo));
            Assert.Equal("Laptop 14 inch", Assert.Single(i.Items.Cast<GetDetails.BAPIEBAN>()).Short_Text);
            Assert.Equal("01", i.GetLineItemAccountRecord("00010").Serial_No);
            Assert.False(i.HasHeaderNotes);
        }

        [Fact]
        public void PendingCodesPerItem()
        {
            // The header-level requisition reports OverallApproval True on every item row;
            // item-level rows report False.
            Assert.Equal(new[] { "00010 A2 False True", "00020 A2 False True" }, Codes(Load("000000410021", a1)));
            Assert.Equal(new[] { "00010 A2 False False" }, Codes(Load("000000410031", a1)));
            Assert.Equal(new[] { "00010 A1 False False" }, Codes(Load("000000420031", a2)));
        }

        [Fact]
        public void ReleasingTheLastCodeReleasesTheItemTheWorkItemLeavesAndTheCreatorIsMailed()
        {
            var pr = Load("000000410031", a1);
            With(SystemSetting.SettingKeyBoolean.SendNotificationToCreator, true, () =>
            {
                // A2 is the only outstanding code on this item, so this is the last release, and
                // it must produce no messages.
                Assert.True(Approve(pr, "000000410031", a1, "Approve#1", out var msgs, "00010|A2"));
                Assert.Empty(msgs);
            });
            Assert.Null(UserQueue.GetByWorkItem("000000410031", a1.UserId));
            // The queue row is gone, so Load would fail; the requisition is reopened directly by
            // its item-level number.
            var again = new PurchaseRequisitionInfo("001000020200010", false);
            Assert.Empty(Codes(again));
            Assert.Contains(again.GetApprovedByList("00010"), p => p.UserName == "APPROVER1");
            // Single with a predicate requires exactly one mail file addressed to the creator
            // among all files in MailDir.
            string mail = Assert.Single(Directory.GetFiles(MailDir).Select(File.ReadAllText), m => m.Contains("To: buyer1@example.com"));
            Assert.Contains("Purchase requisition 0010000202 has been approved by Anna Approver.", mail);
        }

        [Fact]
        public void CodesOutOfOrderAreRetriedInALaterPass()
        {
            // A2 is listed before A1 although A2 follows A1 in order. The work item still leaves
            // a2's queue, so both codes end up released.
            Assert.True(Approve(Load("000000420031", a2), "000000420031", a2, "Approve#2", out _, "00010|A2", "00010|A1"));
            Assert.Null(UserQueue.GetByWorkItem("000000420031", a2.UserId));
        }

        [Fact]
        public void ALastCodeFoundAlreadyReleasedStillCountsAsDone()
        {
            // 00020 gets A1 now; 00010 has A1 already (ME103) and still waits for A2, so the work item stays.
            var pr = new PurchaseRequisitionInfo("0010000202", true);
            With(SystemSetting.SettingKeyBoolean.SendNotificationToCreator, true, () =>
                Assert.True(Approve(pr, "000000410031", a1, "Approve#1", out _, "00020|A1", "00010|A1")));
            // Exactly one creator mail is expected even though the work item stays open for 00010,
            // because the A1 already in place is treated as done instead of failing.
            Assert.Single(Mails("buyer1@example.com"));
        }

        [Fact]
        public void OverallReleaseReleasesEveryItem()
        {
            var pr = Load("000000410021", a1);
            // IsOverallRelease is copied from the first row's OverallApproval flag before the
            // call. ApproveOverallPurchaseReq takes a bare code, "A2", not "item|code".
            pr.IsOverallRelease = (bool)pr.GetNextReleaseCodes().Rows[0]["OverallApproval"];
            var msgs = new List<ValidationMsg>();
            Assert.True(pr.ApproveOverallPurchaseReq("000000410021", ref msgs, "APPROVER1", "Approve#1", a1, Pwd, null, CacheEngineBase.Channel.Web, "ok", "A2"));
            // The same instance reports no pending codes for any item afterwards.
            Assert.Empty(Codes(pr));
            Assert.Null(UserQueue.GetByWorkItem("000000410021", a1.UserId));
        }

        [Fact]
        public void RejectMarksTheItemRejected()
        {
            var pr = Load("000000410031", a1);
            // The joined messages are the assertion's failure text, so a refusal shows SAP's
            // reason.
            Assert.True(pr.RejectPurchaseReq("000000410031", out var msgs, "APPROVER1", "Approve#1", "Anna", "Approver", a1.UserId, Pwd, null,
                CacheEngineBase.Channel.Web, "Too expensive", new List<string> { "00010|A2" }), string.Join(";", msgs.Select(m => m.Message)));
            // The rejected row shows "Rejected" in the code column and True in IsRejected.
            Assert.Equal(new[] { "00010 Rejected True False" }, Codes(new PurchaseRequisitionInfo("001000020200010", false)));
            Assert.Null(UserQueue.GetByWorkItem("000000410031", a1.UserId));
        }

        [Fact]
        public void WrongPasswordReleasesNothing()
        {
            var pr = Load("000000410031", a1);
            Assert.False(Approve(pr, "000000410031", a1, "wrong", out var msgs, "00010|A2"));
            Assert.StartsWith("Login error - ", Assert.Single(msgs).Message);
            // After the login failure the pending code is unchanged, so nothing was released
            // before the logon check.
            Assert.Equal(new[] { "00010 A2 False False" }, Codes(pr));
        }
    }
}
