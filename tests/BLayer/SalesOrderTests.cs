/*
 * Tests SalesOrderInfo on two orders: 0000012345, queued for a1, and 0000012346, whose document
 * type is unknown. The first test reads header, items, schedule lines, partners, conditions and
 * texts. It approves through WorkflowHelper, using the action key found by GetActions, then sends
 * the creator confirmation itself and checks the mail. The second test shows that missing parts
 * come back as empty strings or null, that an unknown item throws, and that the clarification mail
 * is still written.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using BLayer;
using BLayerCommon;
using ExpressApproval.BLayer;
using ExpressApproval.BLayer.Helper;
using ExpressApproval.Tests.BLayerCommon;
using SapStandIn;
using Xunit;

namespace ExpressApproval.Tests.BLayer
{
    /// <summary>Sales order approval pages' business calls on the stand-in SAP (SO 0000012345 of approver1).</summary>
    [Collection("Database")]
    public class SalesOrderTests : StandInSapTest
    {

        [Fact]
        public void PagesShowTheOrderAndTheApprovalLeavesTheQueueAndMailsTheCreator()
        {
            UserQueue q = UserQueue.GetByWorkItem("000000410041", a1.UserId);
            // The queue row supplies both the work item id and the ten-digit order number the
            // constructor needs.
            var so = new SalesOrderInfo(q.WorkflowItemId, q.ItemId);
            // SalesOrderIdShort is the order number without its leading zeros.
            Assert.Equal(("0000012345", "12345", "Standard order", "002"), (so.SalesOrderId, so.SalesOrderIdShort, so.DocTypeDesc, so.Header.GetString("Ord_Reason")));
            Assert.Equal(new[] { "000010", "000020" }, so.Items.Select(i => i.GetString("ITM_NUMBER")));
            Assert.Equal("Office chair", so.GetItem("000010").GetString("Short_Text"));
            // Item 000010 has two schedule lines and 000020 has one, in that order.
            Assert.Equal(new[] { "000010", "000010", "000020" }, so.Schedule.Select(s => s.GetString("ITM_NUMBER")));
            Assert.Equal("20261205", so.HeaderBusinessData.GetString("Price_Date"));
            Assert.Equal(2, so.PartnerList.Count);
            Assert.Equal("Fabrikam Retail GmbH", so.SoldToAddress.GetString("Name"));
            DataTable c = so.GetItemConditions("000010");
            // Each condition row becomes "type description value currency". The discount row
            // carries "Percentage" in the currency column.
            Assert.Equal(new[] { "PR00 Price 125.00 EUR", "K007 Customer discount -4.00 Percentage" },
                c.Rows.Cast<DataRow>().Select(r => $"{r["COND_TYPE"]} {r["COND_TYPE_DESC"]} {r["COND_VALUE"]} {r["CURRENCY"]}"));
            Assert.Equal("Customer asked for a partial delivery.\nSecond lot before Christmas.\n", so.GetHeaderNote());
            Assert.Equal("Deliver to gate 3.\n", so.GetFormHeaderNote());
            Assert.Equal(("Ergonomic chair, black\n", "Assembly included\n", ""), (so.GetItemMaterialText("000010"), so.GetItemNote("000010"), so.GetItemPOText("000010")));
            Assert.Equal("Customer PO line 2\n", so.GetItemPOText("000020"));

            var helper = new WorkflowHelper();
            // GetActions yields entries whose Value is the label and whose Key is the decision
            // code. Single picks the one labelled "Approve" and throws if there is none or more
            // than one.
            string approve = helper.GetActions(q, "APPROVER1", out _).Cast<System.Collections.DictionaryEntry>().Single(a => (string)a.Value == "Approve").Key.ToString();
            Assert.True(helper.ActionWorkflowItem(q.WorkflowItemId, approve, "Approve", "APPROVER1", "APPROVER1", "Approve#1", "Anna", "Approver", a1.UserId,
                SAPSettings.AuthMethod.UserPassword, null, CacheEngineBase.Channel.Portal, "Fine", false, out _));
            Assert.Null(UserQueue.GetByWorkItem("000000410041", a1.UserId));

            // The last argument is true only when the chosen key equals the
            // UserDecisionApproveCode setting, which tells the mail to say "approved".
            With(SystemSetting.SettingKeyBoolean.SendNotificationToCreator, true, () =>
                new Email().SendSalesOrderCreatorConfirmationEmail("Anna", "Approver", so, "Fine", approve == SystemSetting.GetSetting(SystemSetting.SettingKey.UserDecisionApproveCode)));
            // Exactly one mail file must exist, the one just sent.
            string mail = File.ReadAllText(Directory.GetFiles(MailDir).Single());
            Assert.Contains("To: sales1@example.com", mail);
            Assert.Contains("Standard order #12345 has been approved by Anna Approver.", mail);
            Assert.Contains("Fabrikam Retail GmbH", mail);
        }

        [Fact]
        public void UnknownDocTypeReadsOrderAndMissingPartsStayEmptyInTheClarificationMail()
        {
            var so = new SalesOrderInfo("000000420041", "0000012346");
            // A missing sold-to address reads as an empty name, not null, whereas the business
            // data block is null.
            Assert.Equal("", so.SoldToAddress.GetString("Name"));
            Assert.Null(so.HeaderBusinessData);
            Assert.Equal("", so.GetHeaderNote());
            // GetItem throws a plain Exception for an item number the order does not have.
            Assert.Throws<Exception>(() => so.GetItem("10"));
            new Email().SendSalesOrderContactUserEmail("Ben", "Approver", "approver2@example.com", so, "sales1@example.com", "Which tray?");
            // Replace joins lines wrapped as CRLF plus a space before matching.
            string mail = File.ReadAllText(Directory.GetFiles(MailDir).Single()).Replace("\r\n ", " ");
            Assert.Contains("Cc: approver2@example.com", mail);
            Assert.Contains("Ben Approver has requested clarification on Order #12346.", mail);
        }
    }
}
