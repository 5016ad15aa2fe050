/*
 * Shows an approval page for work items of the Other workflow type. On the first request the work
 * item id is read from the query string. Before the page renders, any queued error messages are
 * written into the messages element. GetWorkflowBusObject names the item's business object type.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common.Utility;
using SAP.Connector;
using Express.Common.Web.Helper;
using ExpressApproval.BLayer.Helper;
using ExpressApproval.Web.Helper;
using Common.Web.Controller;
using BLayer = global::BLayer;

namespace ExpressApproval.Web.Mobile.Other
{
    /// <summary>
    /// This page allows the user to approve an item.  It expects to receive the Workflow Item ID as a URL line name/value pair
    /// </summary>
    public class Approve : WorkflowApprovalPage
    {
        protected Common.Web.Logic.Equal Equal3;
        protected System.Web.UI.HtmlControls.HtmlGenericControl messages;
        protected Common.Web.Logic.Equal approved;
        protected Common.Web.Logic.Equal notFoundChk;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Div2;
        protected Common.Web.Logic.Equal Equal1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divPOFound;
        protected System.Web.UI.HtmlControls.HtmlGenericControl POHeader;
        protected Common.Web.Logic.Equal lgcCanForward;
        protected global::ExpressApproval.Web.Mobile.Helper.ActionCtl ctlAction;
        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // The query string is read only on the first request, so postbacks use whatever
                // WorkflowItemId the base page keeps from here.
                WorkflowItemId = this.Request.QueryString.Get("WorkflowItemId");
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            if (HasErrorMessages)
            {
                WriteValidationMsg(messages, string.Empty);
            }

            base.OnPreRender(e);
        }

        public string GetWorkflowBusObject()
        {
            // For the Other workflow type, the cache engine looks up the type by the user's SAP
            // user name and the work item id. Every other type returns the ObjectType already
            // stored on the queue item.
            if (UserQueueItem.WorkflowType == BLayer.WorkflowTypeEnum.Other)
            {
                
                return new global::BLayer.CacheEngine().GetUnknownBusType(UserSession.UserDetails.SAPUserName, UserQueueItem.WorkflowItemId);
            }
            else
            {
                return UserQueueItem.ObjectType;
            }
        }
    }
}
