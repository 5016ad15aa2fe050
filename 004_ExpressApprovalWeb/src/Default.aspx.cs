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
    /// The signed-in user's work list, built from the cached queue on every request and paged with
    /// ?Page=n; each row links to the approval page of its workflow type. Also shows the result of a
    /// forward (?Mode=Forward&amp;User=).
    /// </summary>
    public class Default : ExpressApproval.Web.Helper.WorkflowPage
    {
        protected HtmlGenericControl messages;
        protected HtmlGenericControl infotext;
        protected Repeater rptApproval;
        protected HtmlGenericControl pager;

        protected override void OnPreInit(EventArgs e)
        {
            if (UserSession.UserDetails == null)
                Response.Redirect(AppPath + "Login.aspx?ReturnUrl=" + HttpUtility.UrlEncode(Request.RawUrl));
            base.OnPreInit(e);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["Mode"] == "Forward")
                messages.InnerText = "The work item has been forwarded to " + Request.QueryString["User"] + ".";

            // Until the cache has loaded there is no list to show.
            InitialCacheCompleted = CacheEngineBase.Loaded;
            if (!InitialCacheCompleted)
            {
                infotext.InnerText = "The work items are being loaded from SAP. Please refresh this page in a moment.";
                return;
            }

            DataTable data = GetList();
            int page;
            int.TryParse(Request.QueryString["Page"], out page);
            GetPagedData(page, data, ref pager, "Default.aspx", "WorkflowItemId desc", rptApproval);
            infotext.InnerText = UserSession.UserDetails.FirstName + ", you have " + data.Rows.Count + " workflow items awaiting approval.";
        }

        private DataTable GetList()
        {
            List<UserQueue> uq = UserQueue.GetUsersQueue(UserSession.UserDetails.UserId, false);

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

            Hashtable table = new Hashtable();
            foreach (UserQueue u in uq)
            {
                if (table.ContainsKey(u.WorkflowItemId))
                    continue;
                DataRow dr = dt.NewRow();
                dr["WorkflowItemId"] = u.WorkflowItemId;
                dr["WorkflowItemIdDisplay"] = u.WorkflowItemIdDisplay;
                dr["CreatedBy"] = u.WorkflowItem.Wi_Creator;
                dr["CreatedOn"] = Common.Utility.SAPHelper.SapDateValue(u.WorkflowItem.Wi_Cd.ToString().Substring(0, 8));
                string s = F4GetLookupDesc("WI_PRIO", u.WorkflowItem.Wi_Prio, ExpressPage.F4LayoutFormat.ValueKeyValueDesc);
                dr["Priority"] = s == string.Empty ? u.WorkflowItem.Wi_Prio : s;
                dr["Status"] = u.WorkflowItem.Statustext;
                dr["Subject"] = u.WorkflowItem.Wi_Text;
                dr["WorkflowType"] = u.WorkflowType;
                dr["ItemId"] = u.ItemId;
                dr["Url"] = AppPath + ApprovalFolder(u.WorkflowType) + "/Approve.aspx?WorkflowItemId=" + HttpUtility.UrlEncode(u.WorkflowItemId);
                dt.Rows.Add(dr);
                table.Add(u.WorkflowItemId, u.WorkflowItemId);
            }
            return dt;
        }

        /// <summary>The folder of the type's approval page; types without one use Other.</summary>
        private static string ApprovalFolder(WorkflowTypeEnum type)
        {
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
            get { return SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.DisplayWrkFlowPriority); }
        }

        public bool IsAdministrator
        {
            get { return UserSession.UserDetails.RoleId == global::BLayerCommon.User.ROLEADMIN; }
        }
    }
}
