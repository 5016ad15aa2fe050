/*
 * Builds the decision inputs on the first load, and only when a workflow item was found. It fills
 * the list from the page's AllowedActions or, in button mode, binds the approve and reject buttons
 * to the action codes that match the configured decision codes. On submit it validates the
 * passwords, the action and the rejection comments before any work is done. It then marks the item
 * as about to be actioned, writes the comments and calls WorkflowHelper.ActionWorkflowItem.
 * Success records the action, and failure shows the messages that came back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using BLayerCommon;
using Common.Utility;
using Express.Common.Web.Helper;
using NLog;
using WorkflowHelper = ExpressApproval.BLayer.WorkflowHelper;

namespace ExpressApproval.Web.Helper
{
    /// <summary>
    /// The SAP workflow decision panel of the desktop approval pages: a decision list, or approve and
    /// reject buttons when the WorkflowButtons setting is on. The host page reacts to the events.
    /// </summary>
    public partial class ApproveCtl : WorkflowApprovalCtl
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        protected override void OnLoad(EventArgs e)
        {
            // Runs only on the first request; on postbacks ViewState keeps the list items and the
            // buttons' CommandArguments.
            if (!IsPostBack && WorkflowItemFound)
            {
                // Keys are action codes and values are their display texts, as the DataValueField
                // and DataTextField mapping below shows.
                Hashtable actions = ((WorkflowApprovalPage)Page).AllowedActions;
                if (!ShowWorkflowButtons)
                {
                    cboAction.DataTextField = "Value";
                    cboAction.DataValueField = "Key";
                    cboAction.DataSource = actions;
                    cboAction.DataBind();
                    // The blank first item means no decision is preselected; submitting it leaves
                    // SelectedValue empty, which fails the "valid action" check.
                    cboAction.Items.Insert(0, string.Empty);
                }
                else
                {
                    foreach (DictionaryEntry entry in actions)
                    {
                        // Case-insensitive comparison through ToUpper. A button whose code matches
                        // no key keeps its earlier CommandArgument.
                        if (entry.Key.ToString().ToUpper() == SystemSetting.GetSetting(SystemSetting.SettingKey.UserDecisionApproveCode).ToUpper())
                            btnApprove.CommandArgument = entry.Key.ToString();
                        if (entry.Key.ToString().ToUpper() == SystemSetting.GetSetting(SystemSetting.SettingKey.UserDecisionRejectCode).ToUpper())
                            btnReject.CommandArgument = entry.Key.ToString();
                    }
                }

                List<ValidationMsg> errors = ((WorkflowApprovalPage)Page).ActionErrors;
                if (errors != null && errors.Count > 0)
                    WriteValidationMsg(messages, errors, string.Empty);
            }

            base.OnLoad(e);
        }

        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            // Buttons carry the code in CommandArgument and the label in Text, while the list
            // gives SelectedValue and the selected item's text.
            string actionCode = ShowWorkflowButtons ? ((Button)sender).CommandArgument : cboAction.SelectedValue;
            string actionText = ShowWorkflowButtons ? ((Button)sender).Text : cboAction.SelectedItem.Text;
            try
            {
                // The portal password is checked only without SSO; the Windows password is checked
                // only for the SAP login ticket with Windows password method.
                if (!IsSSOEnabledWeb && !txtPassword.IsValidData)
                    AddError(txtPassword.ValidDataErrorReason);
                if (ExpressPage.IsWebSAPLoginTicketWinPwdMethod && !txtWinPassword.IsValidData)
                    AddError(txtWinPassword.ValidDataErrorReason);
                if (string.IsNullOrEmpty(actionCode))
                    AddError("Please select a valid action");
                // A rejection is recognised by the word "reject" in the action text, and comments
                // are required only when the queue item asks for them.
                if (txtComments.Text == string.Empty && UserQueueItem.RejectionCommentsRequired && actionText.ToLower().Contains("reject"))
                    AddError("Please provide rejection comments");
                // All checks run before this return, so every problem is reported at once; the
                // finally block still writes the messages.
                if (HasValidationMessages)
                    return;

                SetBeforeIsActioned(actionCode, txtComments.Text);
                WriteRejectionComments(txtComments.Text);

                List<ValidationMsg> response;
                // With SSO, the portal user name and the Windows password are sent; otherwise, the
                // SAP user name and the SAP password are sent.
                if (new WorkflowHelper().ActionWorkflowItem(WorkflowItemId, actionCode, actionText,
                        IsSSOEnabledWeb ? UserSession.UserDetails.UserName : UserSession.UserDetails.SAPUserName,
                        UserSession.UserDetails.SAPUserName,
                        IsSSOEnabledWeb ? txtWinPassword.Text : txtPassword.Text,
                        UserSession.UserDetails.FirstName, UserSession.UserDetails.LastName, UserSession.UserDetails.UserId,
                        WebAuthenticationMethod, Request, CacheEngineBase.Channel.Portal, txtComments.Text, IsAdminOrPowerUser, out response))
                    SetIsActioned(actionCode, txtComments.Text);
                else
                {
                    // The returned messages replace the current ones, and the generic error is
                    // added only if the page then has no error messages.
                    ValidationMessages = response;
                    if (!ExpressPage.HasErrorMessages)
                        AddError("SAP did not action the workflow item.");
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and shown to the user as an error message.
                logger.ErrorException(ex.Message, ex);
                AddError(ex.Message);
            }
            finally
            {
                WriteValidationMsg(messages, "The workflow item has been actioned: " + actionText + ".");
            }
        }
    }
}
