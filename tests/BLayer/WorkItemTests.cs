using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using BLayer;
using BLayerCommon;
using ExpressApproval.BLayer;
using ExpressApproval.Tests.BLayerCommon;
using Npgsql;
using SapStandIn;
using Xunit;
using Key = BLayerCommon.SystemSetting.SettingKeyBoolean;

namespace ExpressApproval.Tests.BLayer
{
    /// <summary>
    /// Work-item jobs on the stand-in SAP, with ServiceHelper.ApplicationName answered by the started
    /// site at InternalURL. Each test starts from the data file, a first refresh and an empty mail folder.
    /// </summary>
    [Collection("Database")]
    public class WorkItemTests : StandInSapTest
    {

        /// <summary>
        /// Calls SAP function module fm as the given user, signing in with "Approve#1" for
        /// APPROVER1 and "Approve#2" for any other user. A non-zero RETURN_CODE fails the test at
        /// the call itself, before any later assertion.
        /// </summary>
        static void Sap(string fm, string user, params object[] args)
        {
            var p = SapCall.NewMap();
            // Parameters arrive as alternating name/value pairs. For example ("WORKITEM_ID",
            // "000000410011", "DO_COMMIT", "X") becomes a map with two entries. An odd count makes
            // args[i + 1] run past the end and throw.
            for (int i = 0; i < args.Length; i += 2) p[(string)args[i]] = args[i + 1];
            Assert.Equal(0, SapSystem.Call(user, user == "APPROVER1" ? "Approve#1" : "Approve#2", fm, p)["RETURN_CODE"]);
        }

        /// <summary>
        /// Forwards a work item in SAP and commits it. The sender is both the caller and
        /// CURRENT_USER, so the sender must currently hold the item.
        /// </summary>
        static void Forward(string wi, string from, string to) =>
            Sap("SAP_WAPI_FORWARD_WORKITEM", from, "WORKITEM_ID", wi, "CURRENT_USER", from, "USER_ID", to, "DO_COMMIT", "X");

        /// <summary>
        /// Returns the cached queue row for a work item and a portal user. The tests read null as
        /// "not in this user's queue".
        /// </summary>
        UserQueue Item(string wi, UserProfile.tblUserRow user) => UserQueue.GetByWorkItem(wi, user.UserId);

        [Fact]
        public void RefreshFillsTheCacheWithoutNewItemMails()
        {
            // The base constructor's first refresh has already filled the cache.
            Assert.True(CacheEngineBase.Loaded);
            UserQueue po = Item("000000410011", a1), other = Item("000000410061", a1);
            Assert.Equal(("4500000101", WorkflowTypeEnum.PurchaseOrder, "BUS2012"), (po.ItemId, po.WorkflowType, po.ObjectType));
            // A task with no type mapping gets ItemId "NA", the Other type and
            // IsMappedWorkflowType false.
            Assert.Equal(("NA", WorkflowTypeEnum.Other, false), (other.ItemId, other.WorkflowType, other.IsMappedWorkflowType));
            Assert.Equal(8, UserQueue.GetUsersQueue(a1.UserId, false).Count);
            Assert.Equal(7, UserQueue.GetUsersQueue(a2.UserId, false).Count);
            Assert.Equal("BUS2081", new CacheEngine().GetUnknownBusType("APPROVER1", "000000410061"));
            // A work item id that SAP doesn't know yields "NA" instead of a business type.
            Assert.Equal("NA", new CacheEngine().GetUnknownBusType("APPROVER1", "000000999999"));
            // Nothing changed in SAP since the first refresh, so no item counts as new and no mail
            // file is written.
            Assert.True(CacheEngine.PeriodicRefresh());
            Assert.Empty(Directory.GetFiles(MailDir));
        }

        [Fact]
        public void NewItemsAreMailedOneByOneOrAsASummaryPastMaxApprovalEmails()
        {
            // One new item in a run gets its own mail, which names the sales order.
            Forward("000000420041", "APPROVER2", "APPROVER1");
            Assert.True(CacheEngine.PeriodicRefresh());
            Assert.Contains("Approve sales order 12346' requires approval.", Assert.Single(Mails("approver1@localhost")));
            foreach (string wi in new[] { "000000420011", "000000420021", "000000420031", "000000420051" })
                Forward(wi, "APPROVER2", "APPROVER1");
            Assert.True(CacheEngine.PeriodicRefresh());
            // Four items forwarded before one run give a single summary mail instead of four
            // mails. With the mail from the first run, approver1 has 2 mails in all.
            Assert.Single(Mails("approver1@localhost"), m => m.Contains("You have 4 new workflow items to approve."));
            Assert.Equal(2, Mails("approver1@localhost").Count);
            Assert.Empty(Mails("approver2@localhost"));
        }

        [Fact]
        public void PeriodicSummaryIsSentWhenDueWithinTheNotificationWindow()
        {
            // Moving LastSummaryRun two days back makes a summary due for both approvers.
            // Approver2's frequency is also changed, and approver2 is expected to get no mail.
            Db.Scalar("UPDATE tblUser SET LastSummaryRun = now() - interval '2 days' WHERE UserId IN (@p0, @p1)", a1.UserId, a2.UserId);
            Db.Scalar("UPDATE tblUser SET SummaryFrequencyId = 2 WHERE UserId = @p0", a2.UserId);
            UserProfile.tblUserRow delegate1 = Db.NewUser();
            // The flags are RequiresNotifications false and RequiresSummary true, so the delegate
            // is copied on summaries only.
            new UserDelegation().AddDelegation(a1.UserId, delegate1.UserId, false, true);
            try
            {
                // A window from 00:00 to 00:00 leaves approver1 no time to be notified, so the
                // first refresh must write no mail.
                Db.Scalar("UPDATE tblUser SET NotificationsFrom = '2000-01-01 00:00', NotificationsTo = '2000-01-01 00:00' WHERE UserId = @p0", a1.UserId);
                Assert.True(CacheEngine.PeriodicRefresh());
                Assert.Empty(Directory.GetFiles(MailDir));
                // Widening the window to 23:59 lets the next refresh send the summary.
                Db.Scalar("UPDATE tblUser SET NotificationsTo = '2000-01-01 23:59' WHERE UserId = @p0", a1.UserId);
                Assert.True(CacheEngine.PeriodicRefresh());
            }
            finally
            {
                // Puts the frequency and window back for both users. The next test's constructor
                // resets LastSummaryRun.
                Db.Scalar("UPDATE tblUser SET SummaryFrequencyId = 1, NotificationsTo = '2000-01-01 23:59' WHERE UserId IN (@p0, @p1)", a1.UserId, a2.UserId);
                new UserDelegation().DeleteAllReferencedByUserId(delegate1.UserId);
            }
            string mail = Assert.Single(Mails("approver1@localhost"));
            Assert.Contains("ExpressApproval Approval Summary Report", mail);
            Assert.Contains("Cc: " + delegate1.EmailAddress, mail);
            Assert.Contains("Medium", mail);
            Assert.Empty(Mails("approver2@localhost"));
            // Sending the summary stamps LastSummaryRun with today's date.
            Assert.Equal(DateTime.Today, ((DateTime)Db.Scalar("SELECT LastSummaryRun FROM tblUser WHERE UserId = @p0", a1.UserId)).Date);
        }

        [Fact]
        public void ARunWhileAnotherRunsIsRefused()
        {
            // A NULL LastSummaryRun makes approver1's summary due on the next run.
            Db.Scalar("UPDATE tblUser SET LastSummaryRun = NULL WHERE UserId = @p0", a1.UserId);
            bool other = false, mine = false;
            using (var cn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["BLayerCommon.Properties.Settings.ExpressConnectionString"].ConnectionString))
            {
                cn.Open();
                NpgsqlTransaction tx = cn.BeginTransaction();
                // Locks approver1's row from a separate connection. The transaction stays open, so
                // any other writer to that row blocks until the rollback.
                var lockRow = new NpgsqlCommand("SELECT 1 FROM tblUser WHERE UserId = @id FOR UPDATE", cn, tx);
                lockRow.Parameters.AddWithValue("id", a1.UserId);
                lockRow.ExecuteNonQuery();
                // The other run mails approver1's summary, then waits to stamp LastSummaryRun on the locked row.
                var t = new Thread(() => CacheEngine.PeriodicRefresh(ref other));
                t.Start();
                // The first mail file shows that the background run is inside its summary step.
                // SpinUntil returns false after 30 seconds, so the test fails instead of hanging.
                Assert.True(SpinWait.SpinUntil(() => Directory.GetFiles(MailDir).Length > 0, 30000));
                // The second run is refused while the first one is still running. It returns false
                // and sets its own flag.
                Assert.False(CacheEngine.PeriodicRefresh(ref mine));
                // Rolling back before Join frees the row so the blocked thread can finish. Joining
                // first would wait on the lock forever.
                tx.Rollback();
                t.Join();
            }
            Assert.True(mine);
            Assert.False(other);
        }

        [Fact]
        public void ItemsCompletedOrForwardedInSapMoveOnTheNextRunAlsoInBulk()
        {
            With(Key.LoadAllUsersInBulkWorkflowProcess, true, () =>
            {
                // The first refresh under the bulk setting runs before any SAP change, so the next
                // refresh sees only the completion and the forward.
                Assert.True(CacheEngine.PeriodicRefresh());
                Sap("SAP_WAPI_DECISION_COMPLETE", "APPROVER1", "WORKITEM_ID", "000000410011", "USER", "APPROVER1", "DECISION_KEY", "0001", "DO_COMMIT", "X");
                Forward("000000420021", "APPROVER2", "APPROVER1");
                Assert.True(CacheEngine.PeriodicRefresh());
            });
            Assert.Null(Item("000000410011", a1));
            Assert.NotNull(Item("000000420021", a1));
            // Outside the bulk setting, calling GetWorkQueue for approver1 alone is enough to move
            // the forwarded item out of approver1's cache and into approver2's queue.
            Forward("000000410031", "APPROVER1", "APPROVER2");
            CacheEngine.GetWorkQueue(a1.UserId);
            Assert.Null(Item("000000410031", a1));
            Assert.True(UserQueue.IsWorkflowItemInQueue("000000410031", a2.UserId, true));
        }

        [Fact]
        public void QueueQueries()
        {
            // 15 is the 8 items of approver1 plus the 7 of approver2 after the first refresh.
            Assert.Equal(15, UserQueue.GetAllQueueItems().Count);
            Assert.Equal(new[] { "000000410011", "000000410071", "000000430011" },
                UserQueue.GetUsersQueueByType(a1.UserId, false, WorkflowTypeEnum.PurchaseOrder).Select(q => q.WorkflowItemId).OrderBy(x => x));
            Assert.Equal(2, UserQueue.GetAllQueueItemsByWorkflowType(WorkflowTypeEnum.SalesOrder).Count);
            // Item 000000430011 is assigned to both approvers, which is why two assignees are
            // expected for it.
            Assert.True(UserQueue.IsWorkItemAssignedToSAPUser("000000430011", "APPROVER2"));
            Assert.False(UserQueue.IsWorkItemAssignedToSAPUser("000000410011", "APPROVER2"));
            Assert.Equal(2, UserQueue.GetWorkflowItemAssignedToList("000000430011").Count);
            // Removes the item from approver1's rows only; approver2 keeps it.
            UserQueue.RemoveWorkItem("000000430011", a1.UserId);
            Assert.False(UserQueue.IsWorkflowItemInQueue("000000430011", a1.UserId, false));
            Assert.True(UserQueue.IsWorkflowItemInQueue("000000430011", a2.UserId, false));
            // With KnownWorkflowTypesOnly on, the queue queries leave out unmapped items such as
            // 000000420061.
            With(Key.KnownWorkflowTypesOnly, true, () =>
            {
                Assert.DoesNotContain(UserQueue.GetUsersQueue(a2.UserId, false), q => q.WorkflowItemId == "000000420061");
                Assert.DoesNotContain(UserQueue.GetAllQueueItems(), q => !q.IsMappedWorkflowType);
            });
            // Clearing the cache sets Loaded to false; the next test's constructor reloads it.
            CacheEngine.ResetCache();
            Assert.False(CacheEngineBase.Loaded);
        }

        [Fact]
        public void ActionsDropExcludedTextsAndFollowTheTypeSetting()
        {
            var helper = new WorkflowHelper();
            // This item's decisions come back as Approve and Reject only, the excluded texts
            // having been dropped.
            Assert.Equal(new[] { "Approve", "Reject" }, helper.GetActions(Item("000000410041", a1), "APPROVER1", out _).Values.Cast<string>().OrderBy(x => x));
            Assert.Equal(2, helper.GetActions(Item("000000410071", a1), "APPROVER1", out _).Count);
            Assert.Equal(3, helper.GetActions(Item("000000410021", a1), "APPROVER1", out _).Count);
            // The mapping row is shared with the other tests, so its UseWorkflowDecisions flag is
            // put back in the finally block.
            WorkflowDS.tblWorkflowTypeMapRow row = WorkflowTypeMap.GetById(Item("000000410021", a1).WorkflowMapId);
            row.UseWorkflowDecisions = false;
            new WorkflowTypeMap().Update(row);
            // With UseWorkflowDecisions off, the helper returns no actions.
            try { Assert.Empty(helper.GetActions(Item("000000410021", a1), "APPROVER1", out _)); }
            finally { row.UseWorkflowDecisions = true; new WorkflowTypeMap().Update(row); }
        }

        /// <summary>
        /// Acts on a work item as portal user approver1 and SAP user APPROVER1, using password
        /// sign-in through the web channel. It returns whether the action succeeded, with messages
        /// in msgs.
        /// </summary>
        bool Act(string wi, string key, string pwd, string comment, out List<Common.Utility.ValidationMsg> msgs)
        {
            return new WorkflowHelper().ActionWorkflowItem(wi, key, "Approve", "approver1", "APPROVER1", pwd, "Anna", "Approver", a1.UserId,
                SAPSettings.AuthMethod.UserPassword, null, CacheEngineBase.Channel.Web, comment, false, out msgs);
        }

        [Fact]
        public void ApproverDecidesWithCommentAndHistoryShowsIt()
        {
            // The row is read before the decision because Item returns null once the item leaves
            // the queue, and GetWorkflowHistory needs it at the end.
            UserQueue item = Item("000000410011", a1);
            // A wrong password makes the action throw instead of returning false.
            Assert.ThrowsAny<Exception>(() => Act("000000410011", "0001", "wrong", null, out _));
            Assert.True(Act("000000410011", "0001", "Approve#1", "Fine by me", out _));
            Assert.Null(Item("000000410011", a1));
            var detail = (IDictionary<string, object>)SapSystem.Call("EXPRESS", "Express#1", "SAP_WAPI_GET_WORKITEM_DETAIL",
                new Dictionary<string, object> { { "WORKITEM_ID", "000000410011" } })["WORKITEM_DETAIL"];
            Assert.Equal(("COMPLETED", 1), ((string)detail["WI_STAT"], (int)detail["NOTE_COUNT"]));
            // The action log is keyed by the purchase order number 4500000101, the item's ItemId.
            Assert.Equal("Fine by me", Db.Scalar("SELECT Comments FROM tblActionLog WHERE ItemId = '4500000101' ORDER BY LogId DESC LIMIT 1"));
            // Repeating the action after completion returns false with a single message.
            Assert.False(Act("000000410011", "0001", "Approve#1", null, out var msgs));
            Assert.Contains("no longer in your queue", msgs.Single().Message);
            List<WorkflowHistory> history = new WorkflowHelper().GetWorkflowHistory(item);
            Assert.Equal(new[] { "APPROVER1", "APPROVER2" }, history.Select(h => h.SapUserName).OrderBy(x => x));
            Assert.EndsWith("Fine by me", history.Single(h => h.SapUserName == "APPROVER1").Comments);
            Assert.Equal(("Ben Approver", new DateTime(2026, 12, 2)), history.Where(h => h.SapUserName == "APPROVER2").Select(h => (h.FullName, h.ApprovalDate)).Single());
        }

        [Fact]
        public void RecipientsAndContainer()
        {
            var helper = new WorkflowHelper();
            Assert.Equal(new[] { "Anna Approver", "Ben Approver" }, helper.GetRecipients("000000430011", "APPROVER1").Select(p => p.FullName));
            // Writes a 300-character value; SAP's container then holds only 255 characters of it.
            helper.WriteContainer("APPROVER1", "000000410011", new NameValueCollection { { "REJECTION_NOTE", new string('x', 300) } });
            var rows = (IList<IDictionary<string, object>>)SapSystem.Call("EXPRESS", "Express#1", "SAP_WAPI_READ_CONTAINER",
                new Dictionary<string, object> { { "WORKITEM_ID", "000000410011" } })["SIMPLE_CONTAINER"];
            Assert.Equal(255, ((string)rows.Single()["VALUE"]).Length);
        }

        [Fact]
        public void ForwardMailsTheNewAgentAndMovesTheItem()
        {
            var helper = new WorkflowHelper();
            // An unknown SAP user fails the forward, and the error message names that user.
            Assert.False(helper.ForwardWorkItem("000000410041", a1, "NOBODY", "", out var errors));
            Assert.Contains("NOBODY", errors.Single().Message);
            Assert.True(helper.ForwardWorkItem("000000410041", a1, "APPROVER2", "Please take this", out errors));
            // Approver2 is mailed at the example.com address, with approver1's address as Cc.
            string mail = Assert.Single(Mails("approver2@example.com"));
            Assert.Contains("has been forward to you by Anna Approver", mail);
            Assert.Contains("Cc: approver1@localhost", mail);
            // The item moves between the two cached queues at once, without a refresh.
            Assert.Null(Item("000000410041", a1));
            Assert.NotNull(Item("000000410041", a2));
        }
    }
}
