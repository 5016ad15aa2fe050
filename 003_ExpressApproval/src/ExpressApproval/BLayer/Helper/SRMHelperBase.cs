/*
 * Carries out an approver's decision on an SRM workflow item in SAP and keeps the local queue and
 * audit log in step with it. ActionWorkflow calls BBP_PDH_WFL_DB_UPDATE with a one-letter action
 * code. ActionDecision calls /SAPSRM/FU_WF_RFC_DECISION and then reads its message table. Both run
 * under the approver's own RFC destination. Each method first checks that the item is still in the
 * user's queue and that rejection comments are present when required; every failure becomes a
 * ValidationMsg with a false result. Only after a successful call does the method remove the item
 * from the queue, write the approval or rejection log and return true with an empty response.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SAP.Middleware.Connector;
using BLayerCommon;
using System.Data;
using System.Web;
using System.Diagnostics;
using Common.Utility;
using BLayer;

namespace ExpressApproval.BLayer.Helper
{
    public class SRMHelperBase : global::BLayerCommon.HelperBase
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        #region Enums
        /// <summary>
        /// SendBackToCreator has a code only in ActionWorkflow; ActionDecision turns it into an
        /// error.
        /// </summary>
        public enum ActionType { Approve, Reject, SendBackToCreator }
        #endregion
        #region Functions

        /// <summary>
        /// itemNo is sent as IV_OBJECT_ID and objKey as IV_OBJECT_TYPE. notFound is set only when
        /// the item has left the user's queue, which lets callers tell that case apart from other
        /// failures.
        /// </summary>
        public bool ActionWorkflow(string itemNo, string workItemId, string objKey, ActionType actionType,
            out List<ValidationMsg> response, string username, string pwd,
            global::BLayerCommon.UserProfile.tblUserRow userDetails,
            global::BLayerCommon.SAPSettings.AuthMethod approveMethod, HttpRequest request,
            global::BLayerCommon.CacheEngineBase.Channel channel, string comments, out bool notFound, int userIdQueueWhoIsApproving)
        {
            response = new List<ValidationMsg>();
            var log = new global::BLayerCommon.Log();
            notFound = false;

            try
            {
                string action = string.Empty;

                // Any value outside the three names throws here, inside the try, so it comes back
                // as a false result with an "Exception - " message.
                switch (actionType)
                {
                    case (ActionType.Approve):
                        action = "F";
                        break;
                    case (ActionType.Reject):
                        action = "H";
                        break;
                    case (ActionType.SendBackToCreator):
                        action = "T";
                        break;
                    default:
                        throw new Exception("Unknown Action Code - " + actionType.ToString());
                }

                // The queue check and the comment rule are local and run before SAP is contacted,
                // so a refused request never reaches SAP.
                if (!UserQueue.IsWorkflowItemInQueue(workItemId, userDetails.UserId, true))
                {
                    notFound = true;
                    response.Add(new ValidationMsg("ActionWorkflowItem", EventLogEntryType.Error, "This workflow item is no longer in your queue. You are no longer required to action this item."));
                    return false;
                }

                // Comments are enforced only for rejections whose queue entry has
                // RejectionCommentsRequired set; null or empty text fails, while whitespace-only
                // text passes.
                if (actionType == ActionType.Reject && global::BLayer.UserQueue.GetByWorkItem(workItemId, userDetails.UserId).RejectionCommentsRequired && string.IsNullOrEmpty(comments))
                {
                    response.Add(new ValidationMsg("ActionWorkflowItem", EventLogEntryType.Error, "Comments are mandatory when rejecting."));
                    return false;
                }

                logger.Debug("Call to Bbp_Pdh_Wfl_Db_Update begins");

                IRfcFunction rfc = global::BLayerCommon.SAPSettings.GetRfcDestination.Repository.CreateFunction("BBP_PDH_WFL_DB_UPDATE");
                rfc.SetValue("IV_OBJECT_ID", itemNo);
                rfc.SetValue("IV_OBJECT_TYPE", objKey);
                rfc.SetValue("IV_ACTION", action);                              //'F' = Approved, 'H' = Hold (Rejected), 'T' = Back to content mgr
                rfc.SetValue("IV_WORKITEM_ID", workItemId);
                // The SAP user name comes from the stored profile's SAPUserName, not from the
                // username argument, and is sent upper case.
                rfc.SetValue("IV_USER", userDetails.SAPUserName.ToUpper());
                try
                {
                    // Any exception from the metadata lookup is swallowed, so a function without
                    // this parameter is still called, just without the flag.
                    if (rfc.Metadata["IV_CHANGES_ACCEPT"] != null)
                        rfc.SetValue("IV_CHANGES_ACCEPT", "X"); //'Unconfirmed changes accepted cross component. Usually set blank.
                }
                catch { }


                rfc.SetValue("IV_IN_DIALOG", "X");  //'Usually set blank.
                // Different SAP Systems use different ways of logging On; some use username and savepassword: this method handles both
                rfc.Invoke(new global::BLayerCommon.SAPSettings().GetUserRfcDestination(approveMethod, username, pwd, request));

                logger.Debug("Call to Bbp_Pdh_Wfl_Db_Update ends");
            }
            catch (RfcCommunicationException ex)
            {
                response.Add(new ValidationMsg("Action Work Item", EventLogEntryType.Error, "Cannot connect to SAP. Please check your network and connection settings."));
                logger.ErrorException(ex.Message, ex);
                return false;
            }
            catch (RfcLogonException ex)
            {
                response.Add(new ValidationMsg("Action Work Item", EventLogEntryType.Error, "Logon Exception: " + ex.Message));
                logger.ErrorException(ex.Message, ex);
                return false;
            }
            catch (RfcAbapException ex)
            {
                //sometimes these come with no message; 
                //report them and continue processing - check the logs
                string err = "An ABAP exception occurred - " + (ex.Message == string.Empty ? "Unknown Error" : ex.Message);
                // Each SAP exception type gets its own user message; ABAP exceptions are logged at
                // Info level, and an empty ABAP message becomes "Unknown Error".
                response.Add(new ValidationMsg("Action Work Item", EventLogEntryType.Error, err));
                logger.Info(ex.Message, ex);
                return false;
            }
            catch (Exception ex)
            {
                string err = "Exception - " + ex.Message;
                response.Add(new ValidationMsg("Action Work Item", EventLogEntryType.Error, err));
                logger.ErrorException(err, ex);
                return false;
            }
            // Reached only after the RFC returned without throwing; every failure above has
            // already returned, so the item stays in the queue for another attempt.
            UserQueue.RemoveWorkItem(workItemId, userDetails.UserId);
            
            // Approve and Reject write their log entry and then jump to the SendBackToCreator
            // case, which every success path shares; it clears the response so a true result
            // carries no messages. SendBackToCreator itself writes no log entry.
            switch (actionType)
            {
                case (ActionType.Approve):
                    log.LogApproval(workItemId, string.Empty, string.Empty, string.Empty, username, userDetails.FirstName, userDetails.LastName, channel.ToString(), approveMethod, comments);
                    goto case ActionType.SendBackToCreator;
                case (ActionType.Reject):
                    log.LogRejection(workItemId, string.Empty, username, userDetails.FirstName, userDetails.LastName, channel.ToString(), approveMethod, comments);
                    goto case ActionType.SendBackToCreator;
                default:
                    // Values outside the enum already failed the first switch and returned false,
                    // so this default is not reached after a successful call.
                    throw new Exception("Unknown Action Code - " + actionType);
                case (ActionType.SendBackToCreator):
                    response.Clear();
                    // Whether this step runs depends only on the SendNotificationToCreator
                    // setting, not on the action type.
                    if (global::BLayerCommon.SystemSetting.GetSetting(global::BLayerCommon.SystemSetting.SettingKeyBoolean.SendNotificationToCreator))
                        new Email();
                    return true;
            }
        }

        /// <summary>
        /// Works with the header guid and the queue entry's ObjectType instead of a document
        /// number; objKey is not sent to SAP here.
        /// </summary>
        public bool ActionDecision(string headerGuid, string workItemId, string objKey, ActionType actionType,
                out List<ValidationMsg> response, string username, string pwd,
                global::BLayerCommon.UserProfile.tblUserRow userDetails,
                global::BLayerCommon.SAPSettings.AuthMethod approveMethod, HttpRequest request,
                global::BLayerCommon.CacheEngineBase.Channel channel, string comments, out bool notFound, int userIdQueueWhoIsApproving)
        {
            response = new List<ValidationMsg>();
            var log = new global::BLayerCommon.Log();
            notFound = false;

            try
            {
                string action = string.Empty, mode = string.Empty;

                // Approve and Reject share mode "APPROVAL" and differ only in the decision text.
                // SendBackToCreator hits the default and ends as a false result with an "Exception
                // - " message.
                switch (actionType)
                {
                    case (ActionType.Approve):
                        action = "APPROVED";
                        mode = "APPROVAL";
                        break;
                    case (ActionType.Reject):
                        action = "REJECTED";
                        mode = "APPROVAL";
                        break;
                    default:
                        throw new Exception("Unknown Action Code - " + actionType.ToString());
                }

                if (!UserQueue.IsWorkflowItemInQueue(workItemId, userDetails.UserId, true))
                {
                    notFound = true;
                    response.Add(new ValidationMsg("ActionDecisionItem", EventLogEntryType.Error, "This workflow item is no longer in your queue. You are no longer required to action this item."));
                    return false;
                }

                // The queue entry is fetched once and used both for the comment rule and for
                // IV_BOTYPE.
                UserQueue userQueueItem = global::BLayer.UserQueue.GetByWorkItem(workItemId, userDetails.UserId);
                if (actionType == ActionType.Reject && userQueueItem.RejectionCommentsRequired && string.IsNullOrEmpty(comments))
                {
                    response.Add(new ValidationMsg("ActionDecision", EventLogEntryType.Error, "Comments are mandatory when rejecting."));
                    return false;
                }
                IRfcFunction rfc = global::BLayerCommon.SAPSettings.GetRfcDestination.Repository.CreateFunction("/SAPSRM/FU_WF_RFC_DECISION");
                rfc.SetValue("IV_HEADER_GUID", headerGuid);
                rfc.SetValue("IV_MODE", mode);                           //'Fixed value "APPROVAL" for approval/rejection
                rfc.SetValue("IV_BOTYPE", userQueueItem.ObjectType);                       //'Object type
                rfc.SetValue("IV_WIID", workItemId);                       //'Workflow WorkItem ID
                rfc.SetValue("IV_DECISION", action);                       //'Decision in the WF task
                // Unlike ActionWorkflow, the approver is the username argument as given, without
                // upper-casing; the comments are sent as the approval note for approvals too.
                rfc.SetValue("IV_APPROVER", username);                     //'Approver ID
                rfc.SetValue("IV_APPROVAL_NOTE", comments);                          //'Rejection note
                rfc.Invoke(new global::BLayerCommon.SAPSettings().GetUserRfcDestination(approveMethod, username, pwd, request));

                // SAP reports decision problems in MESSAGE_LINES rather than by throwing, so the
                // table must be scanned after the call.
                IRfcTable msgLn = rfc.GetTable("MESSAGE_LINES");

                bool error = false;
                string errorMsg = string.Empty;
                foreach (IRfcStructure item in msgLn)
                {
                    // Only type "E" lines count; all other types are ignored. Each error line is
                    // added as its own message and appended to errorMsg with no separator, so
                    // lines "X" and "Y" give three messages: "X", "Y" and "A SAP error occurred -
                    // XY".
                    if (item.GetString("MSG_TYPE") == "E")
                    {
                        error = true;
                        logger.Error("Error actioning work item: " + item.GetString("LINE"));
                        response.Add(new ValidationMsg("Action Decision Item", EventLogEntryType.Error, item.GetString("LINE")));
                        errorMsg += item.GetString("LINE");
                    }
                }

                // Returning here skips RemoveWorkItem, so the item stays queued when SAP reported
                // an error.
                if (error)
                {
                    response.Add(new ValidationMsg("ActionDecisionItem", EventLogEntryType.Error, "A SAP error occurred - " + errorMsg));
                    return false;
                }
            }
            catch (RfcCommunicationException ex)
            {
                response.Add(new ValidationMsg("Action Work Item", EventLogEntryType.Error, "Cannot connect to SAP. Please check your network and connection settings."));
                logger.ErrorException(ex.Message, ex);
                return false;
            }
            catch (RfcLogonException ex)
            {
                response.Add(new ValidationMsg("Action Work Item", EventLogEntryType.Error, "Logon Exception: " + ex.Message));
                logger.ErrorException(ex.Message, ex);
                return false;
            }
            catch (RfcAbapException ex)
            {
                //sometimes these come with no message; 
                //report them and continue processing - check the logs
                string err = "An ABAP exception occurred - " + (ex.Message == string.Empty ? "Unknown Error" : ex.Message);
                // Same exception mapping as ActionWorkflow: the user message depends on the
                // exception type, and ABAP exceptions are logged at Info level.
                response.Add(new ValidationMsg("Action Work Item", EventLogEntryType.Error, err));
                logger.Info(ex.Message, ex);
                return false;
            }
            catch (Exception ex)
            {
                string err = "Exception - " + ex.Message;
                response.Add(new ValidationMsg("Action Work Item", EventLogEntryType.Error, err));
                logger.ErrorException(err, ex);
                return false;
            }
            // As in ActionWorkflow, the queue entry is dropped only after SAP accepted the
            // decision without error lines.
            UserQueue.RemoveWorkItem(workItemId, userDetails.UserId);

            // Same log-then-shared-exit flow as ActionWorkflow. SendBackToCreator cannot arrive
            // here, because it already failed the first switch.
            switch (actionType)
            {
                case (ActionType.Approve):
                    log.LogApproval(workItemId, string.Empty, string.Empty, string.Empty, username, userDetails.FirstName, userDetails.LastName, channel.ToString(), approveMethod, comments);
                    goto case ActionType.SendBackToCreator;
                case (ActionType.Reject):
                    log.LogRejection(workItemId, string.Empty, username, userDetails.FirstName, userDetails.LastName, channel.ToString(), approveMethod, comments);
                    goto case ActionType.SendBackToCreator;
                default:
                    throw new Exception("Unknown Action Code - " + actionType);
                case (ActionType.SendBackToCreator):
                    response.Clear();
                    if (global::BLayerCommon.SystemSetting.GetSetting(global::BLayerCommon.SystemSetting.SettingKeyBoolean.SendNotificationToCreator))
                        new Email();
                    return true;
            }

        }


        #endregion
    }
}
