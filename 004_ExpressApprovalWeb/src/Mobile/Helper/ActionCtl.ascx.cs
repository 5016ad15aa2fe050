/*
 * Lets the user action a workflow item, either by picking an action from a dropdown or by pressing
 * approve and reject buttons, depending on ShowWorkflowButtons. On first load, OnLoad fills the
 * dropdown from the host page's AllowedActions, or gives each button the matching action key. It
 * also records in ErrorFound whether the page reported action errors. btnSubmit_Click reads the
 * chosen action from the dropdown or from the clicked button and collects every validation error.
 * Only when there are none does it write the comments and call WorkflowHelper.ActionWorkflowItem.
 * Success marks the item as actioned; failure or an exception is shown as messages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Common.Utility;
using NLog;

namespace ExpressApproval.Web.Mobile.Helper
{
    public partial class ActionCtl : ExpressApproval.Web.Helper.WorkflowApprovalCtl
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Setup is skipped on postbacks, so the bound items and the button arguments assigned here
        /// must persist from the first request.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!this.ShowWorkflowButtons)
                {
                    cboAction.DataSource = ((Web.Helper.WorkflowApprovalPage)this.Page).AllowedActions;
                    cboAction.DataBind();
                    // The blank first entry means no action starts out selected; btnSubmit_Click
                    // then rejects an empty SelectedValue as "Please select a valid action".
                    cboAction.Items.Insert(0, string.Empty);
                }
                else
                {
                    foreach (DictionaryEntry entry in ((Web.Helper.WorkflowApprovalPage)this.Page).AllowedActions)
                    {
                        // Both sides are upper-cased, so a key "approve" matches a setting
                        // "APPROVE", but CommandArgument keeps the key's own casing. A button
                        // whose code matches no key keeps the CommandArgument it already had.
                        if (entry.Key.ToString().ToUpper() == BLayerCommon.SystemSetting.GetSetting(BLayerCommon.SystemSetting.SettingKey.UserDecisionApproveCode).ToUpper())
                            this.btnApprove.CommandArgument = entry.Key.ToString();

                        if (entry.Key.ToString().ToUpper() == BLayerCommon.SystemSetting.GetSetting(BLayerCommon.SystemSetting.SettingKey.UserDecisionRejectCode).ToUpper())
                            this.btnReject.CommandArgument = entry.Key.ToString();
                    }

                }

                // Page action errors are shown only when user decisions are supported; otherwise
                // ErrorFound is false even if errors exist.
                if (this.UserDecisionSupported && ((Web.Helper.WorkflowApprovalPage)this.Page).ActionErrors.Count > 0)
                {
                    this.WriteValidationMsg(messages, ((Web.Helper.WorkflowApprovalPage)this.Page).ActionErrors, string.Empty);
                    this.ErrorFound = true;
                }
                else
                {
                    this.ErrorFound = false;
                }
            }

            base.OnLoad(e);
        }
    
        /// <summary>
        /// Kept in PageStore under this control, and set on each first load.
        /// </summary>
        public bool ErrorFound
        {
            get { return (bool)this.PageStore[this, "ErrorFound"]; }
            set { this.PageStore[this, "ErrorFound"] = value; }
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                List<ValidationMsg> validationMessages;
                string actionCode = string.Empty;
                string actionDescription = string.Empty;

                if (!this.ShowWorkflowButtons)
                {
                    actionCode = this.cboAction.SelectedValue;
                    actionDescription = this.cboAction.SelectedItem.Text;
                }
                else
                {
                    // In button mode the sender is the approve or reject button, whose
                    // CommandArgument was assigned in OnLoad.
                    actionCode = ((Button)sender).CommandArgument;
                    actionDescription = ((Button)sender).Text;
                }
                // AddError only accumulates, so all the checks below run and the user sees every
                // problem before the single return.
                if (!IsSSOEnabledWeb && !txtPassword.IsValidData)
                    AddError(txtPassword.ValidDataErrorReason);

                if (this.IsMobileSAPLoginTicketWinPwdMethod && !txtWinPassword.IsValidData)
                    AddError(txtWinPassword.ValidDataErrorReason);

                if (!ShowWorkflowButtons && cboAction.SelectedValue == string.Empty)
                    AddError("Please select a valid action");

                // A rejection is recognised by its description text, case-insensitively: "Reject
                // Item" needs comments when the queue item requires them, while "Approve" never
                // does.
                if (txtComments.Text == string.Empty && this.UserQueueItem.RejectionCommentsRequired && actionDescription.ToLower().Contains("reject"))
                    AddError("Please provide rejection comments");
				
				if (HasValidationMessages)
					return;

				// Reached only after validation passes, and before the workflow call.
				this.WriteRejectionComments(txtComments.Text);

				BLayer.WorkflowHelper workflowHelper = new BLayer.WorkflowHelper();

                // With SSO the user's UserName and the Windows password field are passed;
                // otherwise the SAP user name and the standard password field. A false result
                // leaves its reasons in validationMessages.
                if (workflowHelper.ActionWorkflowItem(WorkflowItemId,
                                        actionCode,
                                        actionDescription,
                                        (IsSSOEnabledWeb) ? Express.Common.Web.Helper.UserSession.UserDetails.UserName : Express.Common.Web.Helper.UserSession.UserDetails.SAPUserName,
                                        Express.Common.Web.Helper.UserSession.UserDetails.SAPUserName,
                                        (IsSSOEnabledWeb) ? txtWinPassword.Text : txtPassword.Text,
                                        Express.Common.Web.Helper.UserSession.UserDetails.FirstName,
                                        Express.Common.Web.Helper.UserSession.UserDetails.LastName,
                                        Express.Common.Web.Helper.UserSession.UserDetails.UserId,
                                        this.WebAuthenticationMethod,
                                        Request,
                                        BLayerCommon.CacheEngineBase.Channel.Web,
                                        txtComments.Text,
                                        IsAdminOrPowerUser,
                                        out validationMessages))
                {
                    SetIsActioned(actionCode, txtComments.Text);
                }
                else
                {
                    // The returned messages replace ValidationMessages for display, and the item
                    // is not marked actioned.
                    ValidationMessages = validationMessages;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with its stack and its message shown to the user as an
                // error.
                logger.ErrorException(ex.Message, ex);
                AddError(ex.Message);
            }
        }
    }
}
