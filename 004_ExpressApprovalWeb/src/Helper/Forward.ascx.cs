/*
 * User control that forwards the current work item to another user chosen on screen. The host sets
 * the item id through SetWorkflowItemId, which keeps it in PageStore so the send postback can read
 * it. cmdSend_Click passes the signed-in user, the target user and the comments to
 * WorkflowHelper.ForwardWorkItem. On success it sets IsForwarded, logs the forward and redirects
 * to Default.aspx in forward mode with the target user.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Common.Utility;
using ExpressApproval.BLayer.Helper;
using Common.Security;
using Common.Web.Logic;
using Express.Common.Web;
using Express.Common.Web.Helper;
using NLog;
using WorkflowHelper = ExpressApproval.BLayer.WorkflowHelper;

namespace ExpressApproval.Web.Helper
{
    public partial class Forward : ExpressApprovalControl
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public void SetWorkflowItemId(string workflowItemId)
        {
            WorkflowItemId = workflowItemId;
        }

        public string WorkflowItemId
        {
            get { return (string)PageStore[this, "WorkflowItemId"]; }
            set { PageStore[this, "WorkflowItemId"] = value; }
        }

        /// <summary>
        /// Returns false until a forward succeeds, because nothing is stored under the key before
        /// then.
        /// </summary>
        public bool IsForwarded
        {
            get
            {
                if (PageStore[this, "IsForwarded"] == null)
                    return false;

                return (bool)PageStore[this, "IsForwarded"];
            }
            set
            {
                PageStore[this, "IsForwarded"] = value;
            }
        }

        protected void cmdSend_Click(object sender, EventArgs e)
        {
            BLayerCommon.SAPUserProfile recipientProfile = new BLayerCommon.SAPUserProfile();

            try
            {
                // An empty target user stops the forward before WorkflowHelper is called.
                if (txtSelectUser.Text == string.Empty)
                {
                    AddError("Please select a valid user to forward workitem too");
                    WriteValidationMsg(emailmsgs, string.Empty);
                    return;
                }

                // forward the workitem
                List<ValidationMsg> validationErrors;
                // When the helper reports failure, its messages go to ValidationMessages and the
                // redirect is skipped.
                if (!new WorkflowHelper().ForwardWorkItem(WorkflowItemId, UserSession.UserDetails, txtSelectUser.Text,
                    txtCommentsForward.Text, out validationErrors))
                {
                    //show the validation errors and return
                    ValidationMessages = validationErrors;
                    return;
                }

                IsForwarded = true;
                logger.Info("WorkItem #" + WorkflowItemId + " has been forwarded to " + txtSelectUser.Text);

                //redirect the page

                Response.Redirect(AppPath + "Default.aspx?Mode=Forward&User=" + txtSelectUser.Text, false);
                // Redirecting with endResponse false and then calling CompleteRequest ends the
                // request without the thread abort that a plain Response.Redirect raises, so the
                // finally block still runs.
                Context.ApplicationInstance.CompleteRequest();

            }
            catch (Exception ex)
            {
                logger.ErrorException(ex.Message, ex);
                AddError(ex.Message);
            }
            finally
            {

                // The finally block reopens the popup and writes the message area on every path,
                // including the early returns.
                ApprovePopup.Show();
                WriteValidationMsg(emailmsgs,
                                   "This workitem has successfully been forwarded to " + recipientProfile.FullName + ".");
            }
        }
    }
}
