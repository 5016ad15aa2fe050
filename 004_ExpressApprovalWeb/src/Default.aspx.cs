/*
 * Builds the approval work list for the tab kept in the session and binds one page of it to a
 * repeater. On the first request, Page_Load fills the other-user list and shows the page named by
 * ?Page=. Each of the three buttons sets CurrentTabPosition, and where needed CurrentUserQueue,
 * then shows page 1. ShowList waits for the cache, takes its rows from GetList, pages them with
 * GetPagedData sorted by WorkflowItemId descending, and writes a count that suits the tab. GetList
 * turns the queue entries into one DataTable row per work item and skips repeats.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BLayer;
using BLayerCommon;
using ExpressApproval.BLayer;
using Express.Common.Web.Helper;

namespace ExpressApproval.Web
{
    /// <summary>
    /// The work list of the chosen tab (the user's own queue, another registered user's queue, or for
    /// administrators and power users every queue), built from the cached queue on every request and
    /// paged with ?Page=n; each row links to the approval page of its workflow type. The tab is kept in
    /// the session (CurrentTabPosition, CurrentUserQueue), so Mobile/Default.aspx shows the same one.
    /// Also shows the result of a forward (?Mode=Forward&amp;User=).
    /// </summary>
    public class Default : ExpressApproval.Web.Helper.WorkflowPage
    {
        protected HtmlGenericControl messages;
        protected HtmlGenericControl infotext;
        protected Repeater rptApproval;
        protected HtmlGenericControl pager;
        protected Button btnCurrentUser;
        protected DropDownList cboOtherUser;
        protected Button btnOtherUser;
        protected Button btnAdministration;

        protected override void OnPreInit(EventArgs e)
        {
            // Sends anyone not signed in to the login page before any code reads UserDetails.
            // Response.Redirect ends the request, so base.OnPreInit runs only for a signed-in
            // user.
            if (UserSession.UserDetails == null)
                Response.Redirect(AppPath + "Login.aspx?ReturnUrl=" + HttpUtility.UrlEncode(Request.RawUrl));
            base.OnPreInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The user name from the query string is set through InnerText, so it is HTML-encoded
            // rather than read as markup.
            if (Request.QueryString["Mode"] == "Forward")
                messages.InnerText = "The work item has been forwarded to " + Request.QueryString["User"] + ".";

            btnAdministration.Visible = IsAdminOrPowerUser;
            if (!IsPostBack)
            {
                // The signed-in user is left out of the list. In demo mode the last name is masked
                // with asterisks.
                foreach (UserProfile.tblUserRow u in new User().GetRegisteredUsersList())
                    if (u.UserId != UserSession.UserDetails.UserId)
                        cboOtherUser.Items.Add(new ListItem(u.FirstName + " " + (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.DemoMode) ? "******" : u.LastName), u.UserId.ToString()));
                // The list and its button are shown only when at least one other registered user
                // exists.
                btnOtherUser.Visible = cboOtherUser.Visible = cboOtherUser.Items.Count > 0;
                // Preselects the queue kept in the session, but only when the other-user tab is
                // active and that user is still in the list.
                if (CurrentTabPosition == TabList.OtherUser && cboOtherUser.Items.FindByValue(CurrentUserQueue.ToString()) != null)
                    cboOtherUser.SelectedValue = CurrentUserQueue.ToString();
                int page;
                // A missing or non-numeric Page leaves page at 0, which GetPagedData raises to 1.
                int.TryParse(Request.QueryString["Page"], out page);
                ShowList(page);
            }
        }

        protected void btnCurrentUser_Click(object sender, EventArgs e)
        {
            CurrentTabPosition = TabList.CurrentUser;
            // Points the queue back at the user's own, so a queue chosen on the other-user tab
            // does not carry over.
            CurrentUserQueue = UserSession.UserDetails.UserId;
            ShowList(1);
        }

        protected void btnOtherUser_Click(object sender, EventArgs e)
        {
            CurrentTabPosition = TabList.OtherUser;
            // The selected value is the UserId that Page_Load wrote into the list item.
            CurrentUserQueue = int.Parse(cboOtherUser.SelectedValue);
            ShowList(1);
        }

        protected void btnAdministration_Click(object sender, EventArgs e)
        {
            // The queue is left unchanged. For administrators and power users GetList ignores it
            // on this tab; anyone else on this tab gets the queue of CurrentUserQueue.
            CurrentTabPosition = TabList.Administration;
            ShowList(1);
        }

        private void ShowList(int page)
        {
            // Until the cache has loaded there is no list to show.
            InitialCacheCompleted = CacheEngineBase.Loaded;
            // The cache flag is stored in this page's PageStore through InitialCacheCompleted, so
            // it is read again on later requests of the same page instance.
            if (!InitialCacheCompleted)
            {
                infotext.InnerText = "The work items are being loaded from SAP. Please refresh this page in a moment.";
                return;
            }

            DataTable data = GetList();
            // Rows are sorted by WorkflowItemId descending before paging, and only the chosen page
            // is bound. The counts below use every row of data, not just the bound page.
            GetPagedData(page, data, ref pager, "Default.aspx", "WorkflowItemId desc", rptApproval);
            switch (CurrentTabPosition)
            {
                case TabList.OtherUser:
                    // The user is read from the lookup cache. When the user is not found, the info
                    // text keeps its previous value.
                    UserProfile.tblUserRow user = LookupCache.GetRegisteredUser(CurrentUserQueue);
                    if (user != null)
                        infotext.InnerText = user.FirstName + " " + (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.DemoMode) ? "******" : user.LastName) + " has " + data.Rows.Count + " workflow items awaiting approval.";
                    break;
                case TabList.Administration:
                    infotext.InnerText = "There are " + data.Rows.Count + " workflow items awaiting release in " + ApplicationName + ".";
                    break;
                default:
                    // The default case covers the CurrentUser tab.
                    infotext.InnerText = UserSession.UserDetails.FirstName + ", you have " + data.Rows.Count + " workflow items awaiting approval.";
                    break;
            }
        }

        /// <summary>The items of the tab's queue, by the same queue calls as Mobile/Default.aspx.cs.</summary>
        private DataTable GetList()
        {
            // On the other-user tab, a queue that is the user's own is reset to Int32.MinValue.
            if (CurrentTabPosition == TabList.OtherUser && CurrentUserQueue == UserSession.UserDetails.UserId)
                CurrentUserQueue = Int32.MinValue;
            List<UserQueue> queueItems;
            // Only administrators and power users get every queue. Anyone else, even on the
            // Administration tab, gets the queue of CurrentUserQueue.
            if (CurrentTabPosition == TabList.Administration && IsAdminOrPowerUser)
                queueItems = UserQueue.GetAllQueueItems();
            else
                queueItems = UserQueue.GetUsersQueue(CurrentUserQueue, false);

            // Every column except CreatedOn is untyped, so it holds strings. Together the columns
            // hold everything a list row shows.
            DataTable dt = new DataTable();
            dt.Columns.Add("WorkflowItemId");
            dt.Columns.Add("WorkflowItemIdDisplay");
            dt.Columns.Add("CreatedBy");
            dt.Columns.Add("CreatedOn", typeof(DateTime));
            dt.Columns.Add("Priority");
            dt.Columns.Add("Status");
            dt.Columns.Add("Subject");
            dt.Columns.Add("WorkflowType");
            dt.Columns.Add("ItemId");
            dt.Columns.Add("Url");

            // Keys of the work items already added. An item that appears in more than one queue
            // entry, as can happen in the all-queues view, is listed once, with the data of its
            // first entry.
            Hashtable addedItemIds = new Hashtable();
            foreach (UserQueue u in queueItems)
            {
                if (addedItemIds.ContainsKey(u.WorkflowItemId))
                    continue;
                DataRow dr = dt.NewRow();
                dr["WorkflowItemId"] = u.WorkflowItemId;
                dr["WorkflowItemIdDisplay"] = u.WorkflowItemIdDisplay;
                dr["CreatedBy"] = u.WorkflowItem.Wi_Creator;
                // Takes the first eight characters of Wi_Cd's text as year, month and day. Text
                // that SapDateValue cannot read gives DateTime.MinValue, and text shorter than
                // eight characters makes Substring throw.
                dr["CreatedOn"] = Common.Utility.SAPHelper.SapDateValue(u.WorkflowItem.Wi_Cd.ToString().Substring(0, 8));
                // The result is "key - description", or an empty string when the lookup has no
                // text; in that case the raw priority value is shown.
                string priority = F4GetLookupDesc("WI_PRIO", u.WorkflowItem.Wi_Prio, ExpressPage.F4LayoutFormat.ValueKeyValueDesc);
                dr["Priority"] = priority == string.Empty ? u.WorkflowItem.Wi_Prio : priority;
                dr["Status"] = u.WorkflowItem.Statustext;
                dr["Subject"] = u.WorkflowItem.Wi_Text;
                dr["WorkflowType"] = u.WorkflowType;
                dr["ItemId"] = u.ItemId;
                // The folder comes from ApprovalFolder. The id is URL-encoded so it survives as a
                // query value.
                dr["Url"] = AppPath + ApprovalFolder(u.WorkflowType) + "/Approve.aspx?WorkflowItemId=" + HttpUtility.UrlEncode(u.WorkflowItemId);
                dt.Rows.Add(dr);
                addedItemIds.Add(u.WorkflowItemId, u.WorkflowItemId);
            }
            return dt;
        }

        /// <summary>The folder of the type's approval page; types without one use Other.</summary>
        private static string ApprovalFolder(WorkflowTypeEnum type)
        {
            // Four types have a folder named exactly like their enum member; every other type uses
            // Other.
            switch (type)
            {
                case WorkflowTypeEnum.PurchaseOrder:
                case WorkflowTypeEnum.PurchaseRequisition:
                case WorkflowTypeEnum.SalesOrder:
                case WorkflowTypeEnum.ServiceEntry:
                    return type.ToString();
                default:
                    return "Other";
            }
        }

        public bool DisplayWrkFlowPriority
        {
            // Read from the system settings on every get.
            get { return SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.DisplayWrkFlowPriority); }
        }

        public bool IsAdministrator
        {
            // Only the admin role counts here, whereas IsAdminOrPowerUser also accepts power
            // users.
            get { return UserSession.UserDetails.RoleId == global::BLayerCommon.User.ROLEADMIN; }
        }
    }
}
