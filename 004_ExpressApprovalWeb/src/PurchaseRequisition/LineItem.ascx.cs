/*
 * Renders the line items of a purchase requisition in a repeater and reports which rows the
 * approver has ticked. Populate stores the requisition, queue item and PRInfo, loads the next
 * release codes when user decisions are off, picks either the single queue line or every item, and
 * binds. Each bound row then gets its tab, approver and release-code markup and appends jQuery
 * snippets to the script properties, which OnPreRender emits as one block. GetItemsToAction turns
 * the checked rows into "line|releaseCode" strings for the hosting page. btnSubmit_Click instead
 * acts on a workflow item directly, using the password and action controls in its own row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using BLayer;
using BLayerCommon;
using Common.Utility;
using Common.Web.InputControls;
using Common.Web.Logic;
using Express.Common;
using Express.Common.Web.Helper;
using Express.Common.Web.InputControls;
using ExpressApproval.BLayer;
using ExpressApproval.BLayer.Helper;
using ExpressApproval.Web.Helper;
using GetDetails;
using SAP.Connector;
using SAPConnWorkflow;
using Label = System.Web.UI.WebControls.Label;
using CheckBox = System.Web.UI.WebControls.CheckBox;
using DropDownList = Common.Web.InputControls.DropDownList;

namespace ExpressApproval.Web.PurchaseRequisition
{
    public partial class LineItem : WorkflowApprovalCtl
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public string ReqNo
        {
            get { return (string) PageStore[this, "ReqNo"]; }
            set { PageStore[this, "ReqNo"] = value; }
        }

        public UserQueue UsersQueueItem
        {
            get { return (UserQueue) PageStore[this, "UsersQueueItem"]; }
            set { PageStore[this, "UsersQueueItem"] = value; }
        }

        public string DetailsToggleScript
        {
            get { return (string) PageStore[this, "DetailsToggleScript"]; }
            set { PageStore[this, "DetailsToggleScript"] = value; }
        }

        /// <summary>
        /// An unset value reads as an empty string, so the concatenation in OnPreRender always has
        /// a string for this part.
        /// </summary>
        public string ApprovalTabScript
        {
            get
            {
                if (PageStore[this, "ApprovalTabScript"] != null)
                    return (string) PageStore[this, "ApprovalTabScript"];
                return string.Empty;
            }
            set { PageStore[this, "ApprovalTabScript"] = value; }
        }

        public string DetailsTabScript
        {
            get { return (string) PageStore[this, "DetailsTabScript"]; }
            set { PageStore[this, "DetailsTabScript"] = value; }
        }

        public PurchaseRequisitionInfo PRInfo
        {
            get { return (PurchaseRequisitionInfo) PageStore[this, "PRInfo"]; }
            set { PageStore[this, "PRInfo"] = value; }
        }

        /// <summary>
        /// Filled only inside Populate, before DataBind, which is the only place rows are bound;
        /// rptLineItems_ItemDataBound reads it to find each row's release code.
        /// </summary>
        private DataTable ReleaseCodes;

        /// <summary>
        /// The block is keyed by this control's ClientID, so it is registered at most once per
        /// request even if several controls share the page.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            ClientScriptManager cs = Page.ClientScript;

            if (!cs.IsClientScriptBlockRegistered(this.ClientID))
                cs.RegisterClientScriptBlock(GetType(), ClientID,
                    string.Concat(DetailsToggleScript, ApprovalTabScript, DetailsTabScript));

            base.OnPreRender(e);
        }

        /// <summary>
        /// Both script properties are reset before binding, because each bound row appends to them
        /// and a repeated Populate would otherwise keep the old snippets.
        /// </summary>
        public void Populate(string PRNumber, UserQueue userQueueItem, PurchaseRequisitionInfo prInfo)
        {
            ReqNo = PRNumber;
            UsersQueueItem = userQueueItem;
            PRInfo = prInfo;
            DetailsToggleScript = String.Empty;
            DetailsTabScript = String.Empty;

            if (UserDecisionSupported == false)
            {
                ReleaseCodes = PRInfo.GetNextReleaseCodes();
            }

            var purchaseRequisitionDetails = new List<BAPIEBAN>();

            // Only show the selected line item
            if (!PRInfo.IsHeaderLevelApproval)
            {
                try
                {
                    // The data source is assigned only after the lookup succeeds, so a short id or
                    // a missing item throws, is logged, and leaves it null.
                    purchaseRequisitionDetails.Add(PRInfo.Items[
                        PRInfo.Items.FindBy("PREQ_ITEM",
                            userQueueItem.ItemId.Substring(userQueueItem.ItemId.Length - 5, 5))]);
                    rptLineItems.DataSource = purchaseRequisitionDetails;
                }
                catch (Exception ex)
                {
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
                }
            }

            // The fallback binds every item, for header-level approval and whenever the
            // single-item lookup failed.
            if (rptLineItems.DataSource == null)
            {
                rptLineItems.DataSource = PRInfo.Items;
            }

            rptLineItems.DataBind();
        }

        /// <summary>
        /// Reads the ExpressPRUserName cookie and returns an empty string when it is absent.
        /// </summary>
        public string UserName()
        {
            if (Request.Cookies.Get("ExpressPRUserName") != null)
                return Request.Cookies.Get("ExpressPRUserName").Value;
            return "";
        }

        /// <summary>
        /// Counts rows bound in the repeater, so it is false for zero or one item.
        /// </summary>
        public bool MoreThanOneItem
        {
            get
            {
                if (rptLineItems.Items.Count <= 1)
                    return false;
                return true;
            }
        }

        public bool SupportsRejections
        {
            get { return SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SupportRejections); }
        }

        public bool ShowPrevApprovals
        {
            get { return SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.ShowPrevApprovals); }
        }

        protected void btnSummary_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Searches only the direct children of the extender's parent and takes the first matching
        /// ID; with no match, e.Control stays as it was.
        /// </summary>
        protected void cpeMoreDetails_ResolveControlId(object sender, ResolveControlEventArgs e)
        {
            foreach (Control c in ((CollapsiblePanelExtender) sender).Parent.Controls)
            {
                if (c.ID == e.ControlID)
                {
                    e.Control = c;
                    break;
                }
            }
        }

        /// <summary>
        /// Re-exposes the inherited SSO setting as a public property.
        /// </summary>
        public bool IsSSOEnabledWeb
        {
            get { return base.IsSSOEnabledWeb; }
        }

        /// <summary>
        /// Hidden or unchecked checkboxes contribute nothing. Each checked row adds its hidden line
        /// number and shown release code, e.g. "00010|A1"; in Approve, the overall release uses
        /// only the code after the bar.
        /// </summary>
        public List<string> GetItemsToAction()
        {
            var lstLineItems = new List<string>();

            foreach (RepeaterItem item in rptLineItems.Items)
            {
                var hfld = (HiddenField) item.FindControl("hiddenLineItem");
                var lineItem = hfld.Value;
                var chk = (CheckBox) item.FindControl("chkSelected");
                if (chk.Checked)
                {
                    var lblReleaseCodeItem = (Label) item.FindControl("lblReleaseCode");
                    var releaseCode = lblReleaseCodeItem.Text;
                    lstLineItems.Add(lineItem + "|" + releaseCode);
                }
            }

            return lstLineItems;
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // The row of the clicked button supplies both the password and the action list.
                Control rptItem = ((Control) sender).NamingContainer;
                // Errors are reported into the "messages" element beside the button, and the
                // "ApprovePopup" modal is shown again so the dialog stays open with the errors.
                UserPasswordCtl txtPassword = (UserPasswordCtl) rptItem.FindControl("txtPassword");
                DropDownList cboAction = (DropDownList) rptItem.FindControl("cboAction");

                if (!IsSSOEnabledWeb)
                {
                    if (!txtPassword.IsValidData)
                    {
                        AddError(txtPassword.ValidDataErrorReason);
                    }
                }

                if (cboAction.SelectedValue == string.Empty)
                {
                    AddError("Please select a valid action");
                }

                if (HasValidationMessages)
                {
                    WriteValidationMsg(((Control) sender).Parent.FindControl("messages") as HtmlGenericControl, String.Empty);
                    var mpeAction = ((Control) sender).Parent.FindControl("ApprovePopup") as ModalPopupExtender;
                    if (mpeAction != null) mpeAction.Show();
                    return;
                }

                List<ValidationMsg> validationMsgList = new List<ValidationMsg>();

                // Under SSO the login user name and an empty password are sent; otherwise the SAP
                // user name and the row's password.
                var success = new WorkflowHelper().ActionWorkflowItem(UsersQueueItem.WorkflowItemId,
                    cboAction.SelectedValue,
                    cboAction.SelectedItem.Text,
                    IsSSOEnabledWeb
                        ? UserSession.UserDetails.UserName
                        : UserSession.UserDetails.SAPUserName,
                    UserSession.UserDetails.SAPUserName,
                    IsSSOEnabledWeb
                        ? String.Empty
                        : txtPassword.Text,
                    UserSession.UserDetails.FirstName,
                    UserSession.UserDetails.LastName,
                    UserSession.UserDetails.UserId,
                    WebAuthenticationMethod,
                    Request,
                    CacheEngineBase.Channel.None, String.Empty, IsAdminOrPowerUser, out validationMsgList);

                // Success marks the hosting page actioned through a cast, so this control assumes
                // it sits on a WorkflowApprovalPage.
                if (success)
                {
                    ((WorkflowApprovalPage) Page).IsActioned = true;
                }
                else
                {
                    ValidationMessages = validationMsgList;
                    WriteValidationMsg(((Control) sender).Parent.FindControl("messages") as HtmlGenericControl, String.Empty);
                    var mpeAction = ((Control) sender).Parent.FindControl("ApprovePopup") as ModalPopupExtender;
                    if (mpeAction != null) mpeAction.Show();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorException(ex.Message, ex);
                AddError(ex.Message);
                WriteValidationMsg(((Control) sender).Parent.FindControl("messages") as HtmlGenericControl, String.Empty);
                var mpeAction = ((Control) sender).Parent.FindControl("ApprovePopup") as ModalPopupExtender;
                if (mpeAction != null) mpeAction.Show();
            }

            return;
        }

        protected void rptLineItems_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only data rows get markup; header, footer and separator rows are left alone.
            if (e.Item.ItemType != ListItemType.Item && e.Item.ItemType != ListItemType.AlternatingItem) return;

            // Header-level approval gets a click toggle for each row's details, while a
            // single-line view has the details row's inline style cleared instead.
            if (PRInfo.IsHeaderLevelApproval)
            {
                BuildDetailsToggle(e.Item.FindControl("itemclick").ClientID, e.Item.FindControl("detailsRow").ClientID);
            }
            else
            {
                ((HtmlTableRow) e.Item.FindControl("detailsRow")).Style.Clear();
            }

            var hfld = (HiddenField) e.Item.FindControl("hiddenLineItem");
            var requisitionItem = (BAPIEBAN) e.Item.DataItem;
            // The hidden field holds the item number that GetItemsToAction later reads back on
            // postback.
            hfld.Value = requisitionItem.Preq_Item;
            ((HtmlAnchor) e.Item.FindControl("DetailsTab")).Attributes.Add("rel",
                e.Item.FindControl("tabSummary").ClientID);

            var notesTab = ((HtmlAnchor) e.Item.FindControl("NotesTab"));
            notesTab.Attributes.Add("rel", e.Item.FindControl("tabNotes").ClientID);

            // The notes tab is hidden only when the item has neither a note nor text.
            if (String.IsNullOrEmpty(PRInfo.GetItemNote(requisitionItem.Preq_Item)) &&
                String.IsNullOrEmpty(PRInfo.GetItemText(requisitionItem.Preq_Item)))
            {
                notesTab.Visible = false;
            }

            BuildLineItemInfoTab(e.Item.FindControl("tabparent").ClientID,
                e.Item.FindControl("tabSummary").ClientID,
                e.Item.FindControl("tabNotes").ClientID,
                e.Item.FindControl("tabApprovers").ClientID);

            var approverTab = (HtmlAnchor) e.Item.FindControl("ApproverTab");
            approverTab.Attributes.Add("rel", e.Item.FindControl("tabApprovers").ClientID);

            var grdAssignedTo = (GridView) e.Item.FindControl("grdAssignedTo");
            // The assigned-recipient grid gets the same workflow recipients in every row, since
            // the query uses only the queue item and the current SAP user.
            grdAssignedTo.DataSource =
                new WorkflowHelper().GetRecipients(UsersQueueItem.WorkflowItemId,
                    UserSession.UserDetails.SAPUserName);
            grdAssignedTo.DataBind();

            // Previous approvals are per item; the grid and its header show only when at least one
            // row came back.
            if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.ShowPrevApprovals))
            {
                var grdView = (GridView) e.Item.FindControl("grdApprovedBy");
                grdView.DataSource = PRInfo.GetApprovedByList(requisitionItem.Preq_Item);
                grdView.DataBind();
                grdView.Visible = grdView.Rows.Count > 0;
                ((HtmlControl) e.Item.FindControl("lblHeader")).Visible = grdView.Visible;
            }

            if (UserDecisionSupported == false)
            {
                var lblReleaseCode = (Label) e.Item.FindControl("lblReleaseCode");
                var chkSelected = (CheckBox) e.Item.FindControl("chkSelected");
                var span = (HtmlGenericControl) e.Item.FindControl("spnDescription");

                // Filters the release-code table by this row's item number; only the first
                // matching row is used.
                DataRow[] releaseCodeResult = ReleaseCodes.Select("LineItemNo='" + requisitionItem.Preq_Item + "'");

                if (releaseCodeResult.GetLongLength(0) > 0)
                {
                    // IsRejected must parse as a boolean string. A rejected line shows "Rejected"
                    // and hides its checkbox, so it can never be actioned.
                    if (Boolean.Parse(releaseCodeResult[0]["IsRejected"].ToString()))
                    {
                        lblReleaseCode.Text = "Rejected";
                        chkSelected.Checked = false;
                        chkSelected.Visible = false;

                    }
                    else
                    {
                        lblReleaseCode.Text = releaseCodeResult[0]["ReleaseCode"].ToString();
                        // The tooltip is the description looked up for the code in the PO_REL_COD
                        // list.
                        span.Attributes.Add("title", base.F4GetLookupDesc("PO_REL_COD", lblReleaseCode.Text,
                            ExpressPage.F4LayoutFormat.Description));
                    }
                }
                else
                {
                    // No pending release code means the line is already released, so it cannot be
                    // selected either.
                    lblReleaseCode.Text = "Released";
                    chkSelected.Checked = false;
                    chkSelected.Visible = false;
                }

                // For an overall release the approver cannot change which rows are ticked.
                chkSelected.Enabled = !PRInfo.IsOverallRelease;
            }
        }

        /// <summary>
        /// The doubled braces escape string.Format. Clicking the item shows or hides the details
        /// row, and returning false stops the anchor's default navigation.
        /// </summary>
        private void BuildDetailsToggle(string clickItem, string detailsRow)
        {
            var detailsToggleScript =
                string.Format("<script type='text/javascript'>$(document).ready(function() {{" +
                              "$('#{0}').click(function(){{" +
                              "if ($('#{1}').is(':hidden')) {{$('#{1}').show();}} else {{$('#{1}').hide();}}" +
                              "return false;" +
                              "}});" +
                              "}});" +
                              "</script>",
                    clickItem,
                    detailsRow);

            DetailsToggleScript += detailsToggleScript;
        }

        /// <summary>
        /// Notes and approvers panels start hidden so the summary shows first. A tab click moves
        /// the 'active' class to it, hides all panels and shows the one named by its rel, all
        /// scoped to this row's container.
        /// </summary>
        private void BuildLineItemInfoTab(string detailsBox, string detailsTab, string notesTab, string approverTab)
        {
            var approvalTab =
                string.Format("<script type='text/javascript'>$(document).ready(function() {{" +
                              "$('#{0} .content#{2}').hide();" +
                              "$('#{0} .content#{3}').hide();" +
                              "$('#{0} .header ul a').click(function(){{" +
                              "$('#{0} .header ul a').removeClass('active');" +
                              "$(this).addClass('active');" +
                              "$('#{0} .content').hide();" +
                              "$('#{0}').find('#' + $(this).attr('rel')).show();" +
                              "return false;" +
                              "}});" +
                              "}});</script>",
                    detailsBox,
                    detailsTab, notesTab, approverTab);

            DetailsTabScript += approvalTab;
        }
    }
}
