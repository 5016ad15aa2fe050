/*
 * Base class for controls placed on a workflow approval page. It exposes the host
 * WorkflowApprovalPage's work item state and raises events around an action. Each page-backed
 * property casts Page to WorkflowApprovalPage, so these controls work only on such a page. A
 * control calls SetBeforeIsActioned before acting and SetIsActioned afterwards, which marks the
 * page as actioned and raises ActionedItemEvent with the action code and comments.
 */
using System;
using BLayer;
using BLayerCommon;
using Common.Utility;
using Common.Web.Logic;
using WorkflowHelper = ExpressApproval.BLayer.WorkflowHelper;
using System.Collections.Specialized;
using Express.Common.Web.Helper;

namespace ExpressApproval.Web.Helper
{
    public class WorkflowApprovalCtl : ExpressApprovalControl
    {
        public event EventHandler ActionedItemEvent;
        public event EventHandler BeforeActionedItemEvent;

        public bool WorkflowItemFound
        { get { return ((WorkflowApprovalPage)Page).WorkflowItemFound; } }

        public bool UserDecisionSupported { get { return ((WorkflowApprovalPage)Page).UserDecisionSupported; } }
        
        public string WorkflowItemId { get { return ((WorkflowApprovalPage)Page).WorkflowItemId; } }
        public UserQueue UserQueueItem { get { return ((WorkflowApprovalPage)Page).UserQueueItem; } }

        /// <summary>
        /// Read from system settings on each access rather than stored.
        /// </summary>
        public bool ShowWorkflowButtons
        {
            get { return SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.WorkflowButtons); }
        }

        /// <summary>
        /// The page flag is set before the event fires, so handlers already see IsActioned as true.
        /// </summary>
        public void SetIsActioned(string actionCode, string comments)
        {
            ((WorkflowApprovalPage)Page).IsActioned = true;
            OnActioned(new ActionedEventArgs(actionCode, comments));
        }

        public void SetBeforeIsActioned(string actionCode, string comments)
        {
            BeforeOnActioned(new ActionedEventArgs(actionCode, comments));
        }

        public bool IsActioned
        {
            get { return ((WorkflowApprovalPage)Page).IsActioned; }
        }

        protected virtual void OnActioned(ActionedEventArgs e)
        {
            // The null check skips raising the event when no handler has subscribed.
            if (ActionedItemEvent != null)
                ActionedItemEvent(this, e);
        }

        protected virtual void BeforeOnActioned(ActionedEventArgs e)
        {
            if (BeforeActionedItemEvent != null)
                BeforeActionedItemEvent(this, e);

        }

        public void WriteRejectionComments(string comments)
        {
            // Acts only when the RejectCommentToContainer setting is on. It then writes the
            // comments, together with an EXTERNAL flag of 'X', to the container of the queue
            // item's parent item under the user's SAP name.
            bool writeComments = SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.RejectCommentToContainer);

            if (writeComments)
            {
                NameValueCollection collection = new NameValueCollection();

                collection.Add("EXTERNAL", "X");
                collection.Add("REJECTION_NOTE", comments);

                new WorkflowHelper().WriteContainer(UserSession.UserDetails.SAPUserName, UserQueueItem.ParentItemId, collection);
            }
        }
    }

    /// <summary>
    /// Carries the action code and comments to event handlers. The fields are readonly, so handlers
    /// cannot change what later handlers receive.
    /// </summary>
    public class ActionedEventArgs : EventArgs
    {
        public readonly string ActionCode;
        public readonly string Comments;

        public ActionedEventArgs(string actionCode, string comments)
        {
            ActionCode = actionCode;
            Comments = comments;
        }
    }
}
