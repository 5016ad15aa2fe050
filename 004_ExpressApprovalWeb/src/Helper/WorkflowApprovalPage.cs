/*
 * Base page for workflow approval screens. On the first load it checks the feature licence, it
 * refreshes the user's queue once per session, and it exposes the current work item and the
 * decisions the user may take on it. The work item id lives in session state, while the page flags
 * and the cached decision table live in PageStore. UserQueueItem looks the item up again on every
 * access, from the session id and the user id. AllowedActions fetches decisions through
 * WorkflowHelper once and records any errors in ActionErrors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Common.Security;
using Common.Utility;
using Common.Web.Logic;
using BLayer;
using BLayerCommon;
using ExpressApproval.BLayer;
using Express.Common.Web;
using Express.Common.Web.Helper;
using NLog;

namespace ExpressApproval.Web.Helper
{
    public class WorkflowApprovalPage : ExpressApprovalPage
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        protected override void OnLoad(EventArgs e)
        {
            if (!IsPostBack)
            {
                // The feature is the first folder of the app-relative path, or the second when the
                // first is MOBILE. For example, '~/PO/Approve.aspx' splits into '~', 'PO' and
                // 'Approve.aspx' and gives 'PO'; '~/Mobile/PO/Approve.aspx' gives 'PO' as well.
                string[] directories = Request.AppRelativeCurrentExecutionFilePath.Split(new char[1] { '/' });
                string feature = directories[1].ToUpper() == "MOBILE" ? directories[2] : directories[1];

                // OTHER and HELPER folders are never licence-checked, and no check runs unless a
                // licence is loaded. An unlicensed feature redirects to the mobile or desktop
                // error page.
                if (feature.ToUpper() != "OTHER" && feature.ToUpper() != "HELPER" && LicenseMgr.IsLicenseLoaded && !LicenseMgr.IsFeatureEnabled(ApplicationName, feature))
                {
                    if (IsMobilePage)
                        Response.Redirect(AppPath + "resources/MobileErrorPage.aspx?id=WorkflowLicense");
                    else
                        Response.Redirect(AppPath + "resources/ErrorPage.aspx?id=WorkflowLicense");
                }
            }

            // When the cache is not loaded yet, the flag is set without reloading. Otherwise a
            // signed-in user whose queue has not been refreshed gets one reload, and the flag
            // prevents further reloads while it stays true.
            if (!BLayerCommon.CacheEngineBase.Loaded && UserSession.UserDetails != null)
            {
                UserSession.HasRefreshedQueue = true;
            }
            else if (UserSession.UserDetails != null && UserSession.HasRefreshedQueue == false)
            {
                UserQueue.GetUsersQueue(UserSession.UserDetails.UserId, reloadUsersQueue: true);
                UserSession.HasRefreshedQueue = true;
            }
            // Calling base last means the Load handlers run after the licence check and the queue
            // refresh.
            base.OnLoad(e);
        }

        public string WorkflowItemId
        {
            get { return (string)Session["WorkflowItemId"]; }
            set { Session["WorkflowItemId"] = value; }
        }

        public int PageStatus
        {
            get
            {
                if (this.PageStore[this, "PageStatus"] == null)
                    return 0;

                return (int)this.PageStore[this, "PageStatus"];
            }
            set { this.PageStore[this, "PageStatus"] = value; }
        }

        public UserQueue UserQueueItem
        {
            // The item is looked up on every access with no caching here, so each property built
            // on it repeats the lookup. It needs a signed-in user.
            get { return UserQueue.GetByWorkItem(WorkflowItemId, UserSession.UserDetails.UserId); }
        }

        public bool HasBeenForwarded
        {
            get { return !string.IsNullOrEmpty(UserQueueItem.WorkflowItem.Wi_Forw_By); }
        }

        public string ForwardedBy
        {
            get { return UserQueueItem.WorkflowItem.Wi_Forw_By; }
        }

        public bool WorkflowItemFound
        {
            // Null when the item is not in this user's queue.
            get { return UserQueueItem != null; }
        }

        public Hashtable AllowedActions
        {
            get
            {
                List<ValidationMsg> decisionErrors = null;

                try
                {
                    logger.Debug("AllowedActions called");

                    logger.Debug("Is UserQueueItem null = " + (UserQueueItem?.ToString() == null));
                    logger.Debug("Is UserQueueItem.UseWorkflowDecisions null = " + (UserQueueItem.UseWorkflowDecisions.ToString() == null));
                    logger.Debug("UserQueueItem.UseWorkflowDecisions = " + UserQueueItem.UseWorkflowDecisions.ToString());

                    // Items that do not use workflow decisions get an empty table, without calling
                    // WorkflowHelper or touching the stored table.
                    if (!UserQueueItem.UseWorkflowDecisions)
                    {
                        return new Hashtable();
                    }

                    //return hashtable from session if it exists
                    if (this.PageStore[this,"AllowedActions"] == null)
                    {
                        logger.Debug("PageStore AllowedActions is null");
                        logger.Debug("SAP User name = " + UserSession.UserDetails.SAPUserName);
                        logger.Debug("Call  WorkflowHelper().GetActions");

                        //check if decisions are supported
                        this.PageStore[this, "AllowedActions"] = new WorkflowHelper().GetActions(UserQueueItem, UserSession.UserDetails.SAPUserName, out decisionErrors);

                        logger.Debug("End call  WorkflowHelper().GetActions");

                        //errors?
                        ActionErrors = decisionErrors;
                    }

                    // Once stored, the table is returned on later calls without asking
                    // WorkflowHelper again, and ActionErrors keeps the errors from that single
                    // fetch.
                    return (Hashtable)this.PageStore[this, "AllowedActions"];
                }
                catch (Exception ex)
                {
                    // Any failure returns an empty table and leaves one error in ActionErrors.
                    // Nothing is stored, so the next access tries the fetch again.
                    logger.LogException(LogLevel.Error, "Error getting allowable actions", ex);

                    //return empty actions
                    var errors = new List<ValidationMsg>();
                    errors.Add(new ValidationMsg("AllowableActions", System.Diagnostics.EventLogEntryType.Error,
                        "An error occurred getting user decisions from SAP"));
                    ActionErrors = errors;

                    return new Hashtable();
                }

            }
        }

        public List<ValidationMsg> ActionErrors
        {
            get { return (List<ValidationMsg>)this.PageStore[this, "ActionErrors"]; }
            set { this.PageStore[this, "ActionErrors"] = value; }
        }

        public bool UserDecisionSupported
        {
            // True only when at least one action is allowed. Reading it may trigger the decision
            // fetch.
            get { return AllowedActions.Count > 0; }
        }

        public bool CanForwardWorkflowItem
        {
            get { return SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SupportForwardItem); }
        }

        public bool CanContactClient
        {
            get { return SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.CanContactClient); }
        }

        /// <summary>
        /// False until a control's SetIsActioned sets it.
        /// </summary>
        public bool IsActioned
        {
            get
            {
                if (PageStore[this, "IsActioned"] == null)
                    return false;

                return (bool) PageStore[this, "IsActioned"];
            }
            set { PageStore[this, "IsActioned"] = value; }
        }

        public string WorkflowTypeDesc {
            get 
            {
                // Any type not listed here yields 'Unknown Type'.
                switch (UserQueueItem.WorkflowType)
                {
                    case WorkflowTypeEnum.PurchaseOrder:
                        return "Purchase Order";
                        
                    case WorkflowTypeEnum.PurchaseRequisition:
                        return "Purchase Requisition";
                    case WorkflowTypeEnum.ShoppingCart:
                        return "Shopping Cart";

                    default:
                        return "Unknown Type";
                }
            }
        }
    }
    
}
