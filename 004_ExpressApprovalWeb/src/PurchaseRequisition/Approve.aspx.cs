/*
 * Drives the approval page for a single purchase requisition queue item. On first load it builds a
 * PurchaseRequisitionInfo from the queue item and, when user decisions are off, works out whether
 * release is overall or per line. It then hands that same object to the line-item, attachment and
 * client-contact controls. The Approve and Reject postbacks validate the passwords, the comments
 * and the rows checked in ctlLineItem, then call PRInfo with either SSO or SAP credentials and
 * mark the item actioned on success. When the action control raises its actioned event, a
 * confirmation email goes to the requisition creator.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
using SapConnectionPR;
using SAPConnWorkflow;
using Label = System.Web.UI.WebControls.Label;

namespace ExpressApproval.Web.PurchaseRequisition
{
    public partial class Approve : WorkflowApprovalPage
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Kept in PageStore under this page, because the postback handlers read these values while
        /// Page_Load assigns them only on the first request.
        /// </summary>
        public string PRNumber
        {
            get { return (string) PageStore[this, "PRNumber"]; }
            set { PageStore[this, "PRNumber"] = value; }
        }

        public PurchaseRequisitionInfo PRInfo
        {
            get { return (PurchaseRequisitionInfo) PageStore[this, "PRInfo"]; }
            set { PageStore[this, "PRInfo"] = value; }
        }

        public bool HasHeaderNotes
        {
            get { return PRInfo.HasHeaderNotes; }
        }

        public bool HasAttachments
        {
            get { return ctlAttach.HasData; }
        }

        public bool IsOverallRelease
        {
            get { return PRInfo.IsOverallRelease; }
        }

        /// <summary>
        /// True when at least one row is checked in the line-item control; an empty repeater gives
        /// false.
        /// </summary>
        public bool ReleaseCodesFound
        {
            get { return ctlLineItem.GetItemsToAction().Count > 0; }
        }

        /// <summary>
        /// Needs the global setting switched on and a per-line release; an overall release never
        /// offers rejection.
        /// </summary>
        public bool SupportsRejections
        {
            get { return SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SupportRejections) &&
                        !PRInfo.IsOverallRelease; }
        }

        /// <summary>
        /// The workflow id, the forward control and the event subscription are set on every
        /// request, postbacks included, because ASP.NET does not keep event handlers between
        /// requests.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            WorkflowItemId = Request.QueryString.Get("WorkflowItemId");
            ctlForward.SetWorkflowItemId(WorkflowItemId);
            ctlAction.ActionedItemEvent += ActionedHandler;

            if (IsPostBack) return;

            // With no queue item for the user, nothing is loaded and the page renders empty.
            if (UserQueueItem != null)
            {
                PRNumber = UserQueueItem.ItemId;
                PRInfo = new PurchaseRequisitionInfo(PRNumber, UserDecisionSupported);
                // Without user decisions, the next release codes decide the mode: no rows is an
                // error, otherwise the first row's OverallApproval flag sets IsOverallRelease.
                if (UserDecisionSupported == false)
                {
                    DataTable dataTable = PRInfo.GetNextReleaseCodes();
                    if (dataTable.Rows.Count == 0)
                    {
                        AddError(
                            "ExpressApproval could not identify any release codes for this purchase requisition.");
                        WriteValidationMsg(messages, String.Empty);
                    }
                    else
                    {
                        PRInfo.IsOverallRelease = (bool)dataTable.Rows[0]["OverallApproval"];
                    }
                }
                // Must run after IsOverallRelease is set, since LineItem reads that flag on the
                // same PRInfo while binding to enable or disable its checkboxes.
                ctlLineItem.Populate(PRNumber, UserQueueItem, PRInfo);
                // Attachments are looked up in the configured requisition repository by the short
                // PR number.
                ctlAttach.Populate(SystemSetting.GetSetting(SystemSetting.SettingKey.ReqAttachmentRepository),
                    PRInfo.PRNumberShort);

                if (CanContactClient)
                {
                    ctlContactClient.Populate(PRInfo);
                }
            }
        }

        protected void btnOK_Click(object sender, EventArgs e)
        {
            Response.Redirect(AppPath + "Default.aspx");
        }

        /// <summary>
        /// Every input check adds its error before the single early return, so the user sees all
        /// problems at once.
        /// </summary>
        protected void btnApprove_Click(object sender, EventArgs e)
        {
            try
            {
                // The SAP password is required only when SSO is off; the Windows password only
                // under the SAP-login-ticket-with-Windows-password method.
                if (!IsSSOEnabledWeb && !txtPasswordStd.IsValidData)
                {
                    AddError(txtPasswordStd.ValidDataErrorReason);
                }

                if (IsWebSAPLoginTicketWinPwdMethod && !txtWinPasswordStd.IsValidData)
                {
                    AddError(txtWinPasswordStd.ValidDataErrorReason);
                }

                if (!txtComments.IsValidData)
                {
                    AddError(txtComments.ValidDataErrorReason);
                }

                var actionItem = new List<string>();

                // Each entry has the form "lineItem|releaseCode", built by
                // LineItem.GetItemsToAction.
                actionItem = ctlLineItem.GetItemsToAction();

                if (actionItem.Count == 0)
                {
                    AddError("Please select at least one release code before approving");
                }

                if (HasValidationMessages)
                {
                    WriteValidationMsg(messages, String.Empty);
                    return;
                }

                List<ValidationMsg> validationMsgList = new List<ValidationMsg>();

                bool success;

                // A per-line release sends every selected entry; an overall release sends one
                // release code.
                if (!PRInfo.IsOverallRelease)
                {
                    // Under SSO the login user name goes with the Windows password field;
                    // otherwise the SAP user name goes with the SAP password field.
                    success = PRInfo.ApprovePurchaseReq(UserQueueItem.WorkflowItemId, ref validationMsgList,
                        IsSSOEnabledWeb
                            ? UserSession.UserDetails.UserName
                            : UserSession.UserDetails.SAPUserName,
                        IsSSOEnabledWeb ? txtWinPasswordStd.Text : txtPasswordStd.Text, UserSession.UserDetails,
                        WebAuthenticationMethod,
                        Request,
                        CacheEngineBase.Channel.None, txtComments.Text, actionItem);
                }
                else
                {
                    // Takes the part after the bar in the first selected entry, e.g. "00010|A1"
                    // gives "A1"; only that one code is sent.
                    string releaseCode = actionItem[0].Split('|')[1];

                    success = PRInfo.ApproveOverallPurchaseReq(UserQueueItem.WorkflowItemId, ref validationMsgList,
                        IsSSOEnabledWeb
                            ? UserSession.UserDetails.UserName
                            : UserSession.UserDetails.SAPUserName,
                        IsSSOEnabledWeb ? txtWinPasswordStd.Text : txtPasswordStd.Text, UserSession.UserDetails,
                        WebAuthenticationMethod,
                        Request,
                        CacheEngineBase.Channel.None, txtComments.Text, releaseCode);
                }

                // The messages filled in by the approve call are shown only when it reports
                // failure.
                if (!success)
                {
                    ValidationMessages = validationMsgList;
                }

                // IsActioned depends on there being no error messages, not on the success flag
                // alone.
                if (!HasErrorMessages)
                {
                    IsActioned = true;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorException(ex.Message, ex);
                AddError(ex.Message);
            }
            finally
            {
                // Runs on every path, including the validation return, and passes the approval
                // success text to the message writer.
                WriteValidationMsg(messages, "This requisition has successfully been approved");
            }
        }

        /// <summary>
        /// Header, footer and separator rows are skipped; data rows show the LineItemNo and
        /// ReleaseCode columns of their DataRowView.
        /// </summary>
        protected void rptReleaseItems_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType != ListItemType.Item && e.Item.ItemType != ListItemType.AlternatingItem) return;
            DataRow dataRow = ((DataRowView) e.Item.DataItem).Row;
            Label lblLineItem = (Label) e.Item.FindControl("lblLineItem");
            Label lblReleaseCode = (Label) e.Item.FindControl("lblReleaseCode");

            lblLineItem.Text = dataRow["LineItemNo"].ToString();
            lblReleaseCode.Text = dataRow["ReleaseCode"].ToString();
        }

        /// <summary>
        /// Mirrors btnApprove_Click, but every selected entry is passed to the reject call and the
        /// outcome comes back through an out list.
        /// </summary>
        protected void btnReject_Click(object sender, EventArgs e)
        {
            try

            {
                if (!IsSSOEnabledWeb && !txtPasswordStd.IsValidData)
                {
                    AddError(txtPasswordStd.ValidDataErrorReason);
                }

                if (IsWebSAPLoginTicketWinPwdMethod && !txtWinPasswordStd.IsValidData)
                {
                    AddError(txtWinPasswordStd.ValidDataErrorReason);
                }

                if (!txtComments.IsValidData)
                {
                    AddError(txtComments.ValidDataErrorReason);
                }

                var actionItem = new List<string>();

                actionItem = ctlLineItem.GetItemsToAction();

                if (actionItem.Count == 0)
                {
                    AddError("Please select at least one line item before rejecting");
                }

                if (HasValidationMessages)
                {
                    WriteValidationMsg(messages, String.Empty);
                    return;
                }

                // Filled by the reject call through the out parameter; on failure that list becomes
                // the page's messages.
                List<ValidationMsg> validationMsgList = null;

                // A true result marks the item actioned; a false one shows the list filled in by
                // the call.
                if (PRInfo.RejectPurchaseReq(UserQueueItem.WorkflowItemId, out validationMsgList, IsSSOEnabledWeb
                    ? UserSession.UserDetails.UserName
                    : UserSession.UserDetails.SAPUserName,
                    IsSSOEnabledWeb ? txtWinPasswordStd.Text : txtPasswordStd.Text, UserSession.UserDetails.FirstName,
                    UserSession.UserDetails.LastName, UserSession.UserDetails.UserId, WebAuthenticationMethod, 
                    Request, CacheEngineBase.Channel.None, txtComments.Text, actionItem))
                {
                    IsActioned = true;
                }
                else
                {
                    ValidationMessages = validationMsgList;
                }

            }
            catch (Exception ex)
            {
                logger.ErrorException(ex.Message, ex);
                AddError(ex.Message);
            }
            finally
            {
                // Runs on every path, including the validation return, and passes the rejection
                // success text.
                WriteValidationMsg(messages, "This requisition has successfully been rejected");
            }
        }

        /// <summary>
        /// Raised by ctlAction once an item is actioned. The creator email reports approval only
        /// when the action code equals the configured approve code; any other code is sent as not
        /// approved.
        /// </summary>
        protected virtual void ActionedHandler(object sender, EventArgs e)
        {
            var approvalItem = (ActionedEventArgs) e;

            var isApproved = approvalItem.ActionCode ==
                             SystemSetting.GetSetting(SystemSetting.SettingKey.UserDecisionApproveCode);

            var emailer = new Email();

            emailer.SendPurchaseRequisitionCreatorConfirmationEmail(UserSession.UserDetails.FirstName,
                UserSession.UserDetails.LastName,
                PRInfo,
                approvalItem.Comments,
                isApproved);
        }

    }
}
