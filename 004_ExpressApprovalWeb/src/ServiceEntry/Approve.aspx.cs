using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Express.Common.Web.Helper;

using BLayerCommon;
using NLog;
using ExpressApproval.BLayer;
using ExpressApproval.BLayer.Helper;

using ExpressApproval.Web.Helper;

namespace ExpressApproval.Web.ServiceEntry
{
    public partial class Approve : WorkflowApprovalPage
    {
        /// <summary>
        /// Class-wide NLog logger, shared by every request to this page.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Gets a value indicating whether supports rejections.
        /// </summary>
        /// <value>
        /// <c>true</c> if [supports rejections]; otherwise, <c>false</c>.
        /// </value>
        public bool SupportsRejections
        {
            // Read on every access rather than cached, so a change to the setting applies on the
            // next request.
            get { return SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SupportRejections); }
        }

        #region Page Actionableness
        /// <summary>
        /// Gets or sets the entry sheet id.
        /// </summary>
        /// <value>The entry sheet id.</value>
        public string EntrySheetId
        {
            // Kept in session, per work item, rather than view state, so it survives the paging
            // links, which are plain GET requests and not postbacks.
            get { return (string)Session["EntrySheetId" + WorkflowItemId]; }
            set { Session["EntrySheetId" + WorkflowItemId] = value; }
        }

        /// <summary>
        /// Gets or sets the service entry details.
        /// </summary>
        /// <value>The service entry details.</value>
        public ServiceEntryInfo ServiceEntryDetails
        {
            // Held in session, per work item, so paging through line items does not rebuild the
            // entry sheet on every page; the setter with null forces a reload.
            get { return (ServiceEntryInfo)Session["ServiceEntryDetails" + WorkflowItemId]; }
            set { Session["ServiceEntryDetails" + WorkflowItemId] = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has notes.
        /// </summary>
        /// <value><c>true</c> if this instance has notes; otherwise, <c>false</c>.</value>
        public bool HasNotes
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has attachments.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has attachments; otherwise, <c>false</c>.
        /// </value>
        public bool HasAttachments
        {
            // Only meaningful after ctlAttach.Populate has run on the first load; on a postback
            // Populate is skipped and the value comes from the control's own state.
            get { return ctlAttach.HasData; }
        }
        #endregion

        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request: the action and forward controls read it on their postbacks.
            WorkflowItemId = Request.QueryString.Get("WorkflowItemId");
            // The forward control needs the item id before any of its own handlers run on a later
            // postback.
            ctlForward.SetWorkflowItemId(WorkflowItemId);

           // Postbacks are handled by the child controls; the item and paging setup below only
           // runs on a fresh GET.
           if (IsPostBack)
            {
                return;
            }

            if (Request.QueryString["Page"] != null)
            {
                // A Page value means the user is paging within the same item, so the session copy
                // of the details is reused. A non-numeric value throws here.
                CurrentStatelessPage = int.Parse(Request.QueryString["Page"]);
            }
            else
            {
                // With no Page value this is a fresh open of an item, so the cached details are
                // dropped and paging restarts at page 1.
                ServiceEntryDetails = null;
                CurrentStatelessPage = 1;
            }            

            // If UserQueueItem is null, nothing is bound and the page renders with empty lists.
            if (UserQueueItem != null)
            {
                //this is NOT postback
                if ((ServiceEntryDetails == null) || (ServiceEntryDetails.EntrySheetId != UserQueueItem.ItemId))
                {
                    CurrentStatelessPage = 1;
                    // The details are rebuilt when none are cached or the cache belongs to another
                    // entry sheet.
                    ServiceEntryDetails = new ServiceEntryInfo(UserQueueItem.WorkflowItemId, UserQueueItem.ItemId);
                    // The id is kept in the session for the heading and the attachments below.
                    EntrySheetId = ServiceEntryDetails.EntrySheetId;
                }

                // Binds only the current page of line items to rptLineItems and builds pager links
                // that carry the WorkflowItemId back to this page.
                GetPagedData(CurrentStatelessPage, ServiceEntryDetails.Items,
                    ref pager, "ServiceEntry/Approve.aspx", string.Empty,
                    rptLineItems, "&WorkflowItemId=" + WorkflowItemId);

                // This page uses the central attachment repository setting, keyed by the entry
                // sheet id.
                ctlAttach.Populate(SystemSetting.GetSetting(SystemSetting.SettingKey.EXTERNAL_CENTRAL_ATTACHMENT_REPOSITORY), EntrySheetId);

                // The list of other recipients leaves out the current SAP user name passed in
                // here.
                grdAssignedTo.DataSource = new WorkflowHelper().GetRecipients(WorkflowItemId, UserSession.UserDetails.SAPUserName);
                grdAssignedTo.DataBind();
            }
        }

        /// <summary>
        /// Grids the assign to_ row data bound.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Web.UI.WebControls.GridViewRowEventArgs"/> instance containing the event data.</param>
        protected void grdAssignTo_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows have no recipient cells to mask.
            if (e.Row.RowType != DataControlRowType.DataRow)
            {
                return;
            }

            if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.DemoMode))
            {
                // Columns 1 and 2 are masked by position. Reordering the grid columns in the
                // markup would hide the wrong data.
                e.Row.Cells[1].Text = "******";
                e.Row.Cells[2].Text = "******";
            }
        }

        /// <summary>
        /// Handles the DataBound event of the rptLineItems control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Web.UI.WebControls.RepeaterItemEventArgs"/> instance containing the event data.</param>
        protected void rptLineItems_DataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only data rows carry a line item; header, footer and separator templates are
            // skipped.
            if ((e.Item.ItemType != ListItemType.Item)
                && (e.Item.ItemType != ListItemType.AlternatingItem))
            {
                return;
            }

            // Each data item is one RFC line structure, and only its LINE_NO is passed to the
            // child control.
            CommonRfcStructure item = (CommonRfcStructure)e.Item.DataItem;

            ((LineItem)e.Item.FindControl("ctlitem")).Populate(ServiceEntryDetails, item.GetString("LINE_NO"));
        }

        /// <summary>
        /// Handles the ResolveControlId event of the cpeMoreDetails control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AjaxControlToolkit.ResolveControlEventArgs"/> instance containing the event data.</param>
        protected void cpeMoreDetails_ResolveControlId(object sender, AjaxControlToolkit.ResolveControlEventArgs e)
        {
            // Only the extender's siblings are searched. A target id outside the same parent
            // leaves e.Control unset.
            foreach (Control ctl in ((AjaxControlToolkit.CollapsiblePanelExtender)sender).Parent.Controls)
            {
                if (ctl.ID == e.ControlID)
                {
                    e.Control = ctl;

                    return;
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void btnOK_Click(object sender, EventArgs e)
        {
            // Leaves the item and returns to the application's start page.
            Response.Redirect(AppPath + "Default.aspx");
        }
    }
}
