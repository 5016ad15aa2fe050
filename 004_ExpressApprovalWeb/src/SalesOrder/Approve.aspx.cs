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

namespace ExpressApproval.Web.SalesOrder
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
            get { return SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SupportRejections); }
        }

        #region Page Actionableness
        /// <summary>
        /// Gets or sets the sales order id.
        /// </summary>
        /// <value>The sales order id.</value>
        public string SalesOrderId
        {
            get { return (string)Session["SalesOrderId" + WorkflowItemId]; }
            set { Session["SalesOrderId" + WorkflowItemId] = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has order reason.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has order reason; otherwise, <c>false</c>.
        /// </value>
        public bool HasOrderReason
        {
            // Ord_Reason is compared with the empty string, so a whitespace-only value still
            // counts as a reason. Requires SalesOrderDetails to be loaded.
            get { return SalesOrderDetails.Header.GetString("Ord_Reason") != string.Empty; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has reference no.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance has reference no; otherwise, <c>false</c>.
        /// </value>
        public bool HasReferenceNo
        {
            // Same empty-string check on Ref_Doc; this throws if SalesOrderDetails is null.
            get { return SalesOrderDetails.Header.GetString("Ref_Doc") != string.Empty; }
        }

        /// <summary>
        /// Gets or sets the sales order details.
        /// </summary>
        /// <value>The sales order details.</value>
        public SalesOrderInfo SalesOrderDetails
        {
            get
            {
                // Held in session, per work item, across the paging GET requests; Page_Load clears
                // it whenever no Page parameter is given.
                return (SalesOrderInfo)Session["SalesOrderDetails" + WorkflowItemId];
            }
            set
            {
                Session["SalesOrderDetails" + WorkflowItemId] = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has notes.
        /// </summary>
        /// <value><c>true</c> if this instance has notes; otherwise, <c>false</c>.</value>
        public bool HasNotes
        {
            // True if either the header note or the form header note is non-empty.
            get { return (SalesOrderDetails.GetHeaderNote() != string.Empty) || (SalesOrderDetails.GetFormHeaderNote() != string.Empty); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has attachments.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has attachments; otherwise, <c>false</c>.
        /// </value>
        public bool HasHeaderAttachments
        {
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
            // The handler is attached on every request, including postbacks, because the event is
            // raised during postback processing and handlers do not persist between requests.
            ctlAction.ActionedItemEvent += ActionedHandler;
            // Set on every request: the action and forward controls read it on their postbacks.
            WorkflowItemId = Request.QueryString.Get("WorkflowItemId");
            ctlForward.SetWorkflowItemId(WorkflowItemId);

            // Postbacks are handled by the child controls; the item and paging setup below only
            // runs on a fresh GET.
            if (IsPostBack)
            {
                return;
            }

            if (Request.QueryString["Page"] != null)
            {
                // A Page value means the user is paging within the same order. A non-numeric value
                // throws here.
                CurrentStatelessPage = int.Parse(Request.QueryString["Page"]);
            }
            else
            {
                // A fresh open of an item drops the cached order and restarts at page 1.
                SalesOrderDetails = null;
                CurrentStatelessPage = 1;
            }            

            if (UserQueueItem != null)
            {
                //this is NOT postback
                if ((SalesOrderDetails == null) || (SalesOrderDetails.SalesOrderId != UserQueueItem.ItemId))
                {
                    CurrentStatelessPage = 1;
                    // The details are rebuilt when none are cached or the cache belongs to another
                    // sales order.
                    SalesOrderDetails = new SalesOrderInfo(UserQueueItem.WorkflowItemId, UserQueueItem.ItemId);
                    // The id is kept in the session; the attachments below are keyed by it.
                    SalesOrderId = SalesOrderDetails.SalesOrderId;
                }

                GetPagedData(CurrentStatelessPage, SalesOrderDetails.Items,
                    ref pager, "SalesOrder/Approve.aspx", string.Empty,
                    rptLineItems, "&WorkflowItemId=" + WorkflowItemId);

                // This page uses the SalesOrderFilePath setting, keyed by the sales order id.
                ctlAttach.Populate(SystemSetting.GetSetting(SystemSetting.SettingKey.SalesOrderFilePath), SalesOrderId);

                grdAssignedTo.DataSource = new WorkflowHelper().GetRecipients(WorkflowItemId, UserSession.UserDetails.SAPUserName);
                grdAssignedTo.DataBind();

                // The contact client control is populated only when contacting the client is
                // enabled; otherwise it stays empty.
                if (CanContactClient)
                {
                    ctlContactClient.Populate(SalesOrderDetails);
                }
            }
        }

        /// <summary>
        /// Sends the confirmation email to the sales order creator once the item is actioned.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected virtual void ActionedHandler(object sender, EventArgs e)
        {
            ActionedEventArgs args = (ActionedEventArgs)e;
            // The outcome counts as an approval only when the action code equals the configured
            // approve code. Every other code, such as reject, is sent as not approved.
            bool isApproval = (args.ActionCode == SystemSetting.GetSetting(SystemSetting.SettingKey.UserDecisionApproveCode));

            Email email = new Email();
            // Relies on SalesOrderDetails still being in session when the action postback arrives.
            email.SendSalesOrderCreatorConfirmationEmail(UserSession.UserDetails.FirstName, UserSession.UserDetails.LastName, SalesOrderDetails, args.Comments, isApproval);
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
                // Columns 1 and 2 are masked by position, so they must match the grid's column
                // order.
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
            if ((e.Item.ItemType != ListItemType.Item) &&
                (e.Item.ItemType != ListItemType.AlternatingItem))
            {
                return;
            }

            CommonRfcStructure item = (CommonRfcStructure)e.Item.DataItem;
            ((LineItem)e.Item.FindControl("item")).Populate(SalesOrderDetails, item);
        }

        /// <summary>
        /// Handles the Click event of the btnApprove control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void btnApprove_Click(object sender, EventArgs e)
        {
            // Sales orders are decided through workflow user decisions, so this direct button
            // always throws.
            throw new Exception("This method is not supported. Only workflow user decisions are supported for sales orders");
        }

        /// <summary>
        /// Handles the Click event of the btnReject control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void btnReject_Click(object sender, EventArgs e)
        {
            // Always throws, like btnApprove_Click.
            throw new Exception("This method is not supported. Only workflow user decisions are supported for sales orders");
        }

        /// <summary>
        /// Handles the ResolveControlId event of the cpeMoreDetails control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AjaxControlToolkit.ResolveControlEventArgs"/> instance containing the event data.</param>
        protected void cpeMoreDetails_ResolveControlId(object sender, AjaxControlToolkit.ResolveControlEventArgs e)
        {
            // Only the extender's siblings are searched. The first id match wins.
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
            Response.Redirect(AppPath + "Default.aspx");
        }
    }
}
