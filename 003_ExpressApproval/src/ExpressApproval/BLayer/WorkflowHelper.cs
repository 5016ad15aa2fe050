/*
 * Wraps SAP Business Workflow remote function calls for a queued work item: reading its decision
 * options, completing a decision, attaching a comment note, listing earlier approvers, writing
 * container values, reading completed history and forwarding it to another user. Two call styles
 * are used. Generated proxy classes run on SAPSettings.MasterConnection, which is handed back
 * through Connection.ReturnConnection in a finally block. IRfcFunction objects are created from
 * the repository of SAPSettings.GetRfcDestination. ActionWorkflowItem calls AddTextAttachment
 * first when a note is to be stored and passes the returned document id as the decision note; a
 * successful decision or forward then removes the item from the local user queue. WorkflowHistory
 * is the record that GetWorkflowHistory builds for each completed step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using BLayerCommon;
using System.Collections.Specialized;
using NLog;
using BLayer;
using Common.Utility;
using System.Diagnostics;
using SAPConnectorCommon;
using SAP.Connector;
using SAP.Middleware.Connector;
using Helper = Common.Utility.SAPHelper;

namespace ExpressApproval.BLayer
{

    /// <summary>
    /// SAP Buiness Workflow helper methods
    /// </summary>
    public class WorkflowHelper
    {
        /// <summary>
        /// One static NLog logger is shared by every instance and method of the class.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Get all actions for a given item number.
        /// </summary>
        /// <param name="userQueueItem">the queued work flow item</param>
        /// <param name="sapUserName">the username - SAP</param>
        /// <param name="errors">errors returned by SAP</param>
        /// <returns>the decision keys and texts</returns>
        public System.Collections.Hashtable GetActions(UserQueue userQueueItem, string sapUserName, out List<ValidationMsg> errors)
        {
            // Keys are SAP decision keys (Altkey) and values are their display texts; callers get
            // an empty table when the type does not use workflow decisions.
            var actionList = new Hashtable();
            errors = new List<ValidationMsg>();

            // The catch block only logs and rethrows, so SAP or connection exceptions still reach
            // the caller; the errors list carries only messages that SAP itself returned.
            try
            {
                // if set at the type level, then wf decisions are not supported so exit - #URS8925
                if (!userQueueItem.UseWorkflowDecisions)
                {
                    // Returning here leaves errors empty, so the caller sees no actions and no
                    // errors for such types.
                    return actionList;
                }

                logger.Debug("Get Actions for work item - #" + userQueueItem.WorkflowItemId + " for user " + sapUserName);

                // The decision read runs on the shared master connection, not under the approving
                // user's own logon.
                DECISION_READ.DECISION_READ proxy = new DECISION_READ.DECISION_READ();
                proxy.Connection = SAPSettings.MasterConnection;
                int returncode;
                var logList = new DECISION_READ.SWR_MSTRUCTable();
                var messageLines = new DECISION_READ.SWR_MESSAGTable();
                string containerName;
                var actions = new DECISION_READ.SWR_DECIALTSTable();

                try
                {
                    // The call fills actions, messageLines and logList by reference and sets
                    // returncode; only returncode, actions and messageLines are read afterwards.
                    proxy.Sap_Wapi_Decision_Read("", sapUserName, userQueueItem.WorkflowItemId, out containerName, out returncode, ref actions, ref messageLines, ref logList);
                }
                finally
                {
                    // Returning the connection in finally keeps it from leaking when the RFC call
                    // throws.
                    Connection.ReturnConnection(proxy.Connection);
                }

                logger.Debug("Actions count for work item - #" + userQueueItem.WorkflowItemId + " = " + actions.Count);

                //errors on getting item
                if (returncode != 0 || actions.Count == 0)
                {
                    // Message lines are joined with no separator, so lines "A" and "B" become
                    // "AB". A zero return code with no actions is also reported as a warning, and
                    // processing goes on with whatever actions came back.
                    var msg = string.Empty;
                    foreach (DECISION_READ.SWR_MESSAG line in messageLines)
                    {
                        msg += line.Line;
                    }
                    errors.Add(new ValidationMsg("GetActions", EventLogEntryType.Warning, msg));
                    logger.Debug(msg);
                }
              
                // add them to the collection, exclude the actions excluded for this item
                List<string> excludedActions = userQueueItem.ExcludeActionList;

                // Exclusions are matched on the action text, not the key, so a hidden decision
                // must be listed by its displayed text.
                foreach (DECISION_READ.SWR_DECIALTS action in actions)
                {
                    // Hashtable.Add throws on a duplicate key, so this check keeps the first text
                    // seen for a repeated Altkey and skips the rest.
                    if (!actionList.ContainsKey(action.Altkey) && !excludedActions.Contains(action.Alttext))
                    {
                        logger.Debug("Actions added for work item - #" + userQueueItem.WorkflowItemId + " :: Key=" + action.Altkey + ", Text=" + action.Alttext);
                        actionList.Add(action.Altkey, action.Alttext);
                    }
                }
                                
            }
            catch (Exception ex)
            {
                logger.ErrorException("Error getting Workflow Items actions: - " + ex.Message, ex);
                throw;
            }

            return actionList;
        }

        /// <summary>
        /// Approve a given SAP workflow item.
        /// </summary>
        /// <param name="workflowItemId">the id of the Workflow Itmem</param>
        /// <param name="decisionKey">The decision key - approval returned by SAP</param>        
        /// <param name="username">the username - portal</param>
        /// <param name="sapUserName">the username - SAP</param>       
        /// <param name="pwd">the password</param> 
        /// <param name="firstName">Firstname of the approver</param>
        /// <param name="lastName">Last name of the apprver</param>
        /// <param name="request">request object</param>           
        /// <param name="channel">request object</param>  
        /// <param name="response">string to returned in response</param>   
        /// <returns>successful</returns>
        public bool ActionWorkflowItem(string workflowItemId, string decisionKey, string decisionText, string username, string sapUserName, string pwd, string firstName, string lastName, int userId, SAPSettings.AuthMethod approveMethod, HttpRequest request, CacheEngineBase.Channel channel, string comments, bool isAdminOrPowerUser, out List<ValidationMsg> response)
        {
            // Assigned first so the out list exists on every return path, including the early
            // ownership failure.
            response = new List<ValidationMsg>();

            //check if user owns this item
            if (!UserQueue.IsWorkflowItemInQueue(workflowItemId, userId, true))
            {
                response.Add(new ValidationMsg("ActionWorkflowItem", EventLogEntryType.Error, "This workflow item is no longer in your queue. You are no longer required to action this item."));
                // The queue check comes before any SAP call, so an item that has left the user's
                // local queue is never sent to SAP.
                return false;
            }

            // The function is built from the shared destination's repository, but it is invoked
            // below under the approving user's destination.
            IRfcFunction workflowFunction = SAPSettings.GetRfcDestination.Repository.CreateFunction("SAP_WAPI_DECISION_COMPLETE");
            workflowFunction.SetValue("WORKITEM_ID", workflowItemId);
            workflowFunction.SetValue("USER", sapUserName);
            workflowFunction.SetValue("DECISION_KEY", decisionKey);
            // DO_COMMIT "X" asks SAP to commit the decision within this same call.
            workflowFunction.SetValue("DO_COMMIT", "X");
            workflowFunction.SetValue("WORKITEM_ID", workflowItemId);

            // handle comments
            if (!string.IsNullOrEmpty(comments) && SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.ApplyDecisionNote))
            {
                // AddTextAttachment runs and commits in its own call before the decision, so the
                // note exists on the work item whatever the decision call later returns; it also
                // replaces response with its own new list.
                string attachmentId = AddTextAttachment(workflowItemId, sapUserName, comments, out response);
                logger.Debug("Add decision note parameter value - " + attachmentId);                
                workflowFunction.SetValue("DECISION_NOTE", attachmentId);
            }

            // invoke as the approving user
            SAPSettings sapSettings = new SAPSettings();
            // Invoking on the destination built from approveMethod, username, pwd and request
            // makes SAP record the decision against the approver's logon rather than the master
            // connection.
            workflowFunction.Invoke(sapSettings.GetUserRfcDestination(approveMethod, username, pwd, request));

            // get results
            int returnCode = workflowFunction.GetInt("RETURN_CODE");
            // A return code of 0 is the only result treated as success; any other value falls
            // through to the message table below.
            if (returnCode == 0)
            {
                // The queue row is read before RemoveWorkItem so its workflow type and item id are
                // still available for the log entry.
                UserQueue deletedWorkItem = UserQueue.GetByWorkItem(workflowItemId, userId);
                string itemId = string.Empty;
                // For the Other type the log is keyed by the work item id; for every other type it
                // is keyed by the business item id of the queue row.
                if (deletedWorkItem.WorkflowType == WorkflowTypeEnum.Other)
                {
                    itemId = workflowItemId;
                }
                else
                {
                    itemId = deletedWorkItem.ItemId;
                }

                // Removal and logging happen only after SAP accepted the decision, so a failed
                // call leaves the local queue unchanged.
                UserQueue.RemoveWorkItem(workflowItemId, userId);
                new Log().LogWorkflowAction(itemId, decisionText, sapUserName, firstName, lastName, channel.ToString(), approveMethod, comments, workflowItemId);
                return true;
            }

            // Only lines with MSG_TYPE "E" become messages; if SAP fails without any error line,
            // the method returns false with an empty response.
            IRfcTable messageLines = workflowFunction.GetTable("MESSAGE_LINES");
            foreach (IRfcStructure line in messageLines)
            {

                var error = new CommonRfcStructure(line);
                if (error.GetString("MSG_TYPE") == "E")
                {
                    response.Add(new ValidationMsg("ActionWorkflowItem", EventLogEntryType.Error, error.GetString("LINE")));
                }
            }

            return false;
        }

        /// <summary>
        /// add text as an attachment for the given workflow item
        /// </summary>
        /// <param name="workflowItemId"></param>
        /// <param name="sapUserName"></param>
        /// <param name="comments"></param>
        /// <param name="response"></param>
        /// <returns>the id of the containter</returns>
        public string AddTextAttachment(string workflowItemId, string sapUserName, string comments, out List<ValidationMsg> response)
        {
            // Called from ActionWorkflowItem when comments are present and the ApplyDecisionNote
            // setting is on.
            logger.Debug("Adding attachment comments for wok item " + workflowItemId);

            // Nothing is ever added to this list, so it always comes back empty; failures show up
            // as exceptions from Invoke.
            response = new List<ValidationMsg>();

            IRfcFunction workflowFunction = SAPSettings.GetRfcDestination.Repository.CreateFunction("SAP_WAPI_ATTACHMENT_ADD");
            workflowFunction.SetValue("WORKITEM_ID", workflowItemId);
            workflowFunction.SetValue("ATT_TXT", comments);
            workflowFunction.SetValue("DOCUMENT_OWNER", sapUserName);
            workflowFunction.SetValue("DO_COMMIT", "X");

            //add attachment header (text file)
            IRfcStructure header = workflowFunction.GetStructure("ATT_HEADER");
            // FILE_TYPE "T" and the name Comments.txt make SAP store the comments as a text
            // attachment.
            header.SetValue("FILE_TYPE", "T");
            header.SetValue("FILE_NAME", "Comments.txt");

            // The header structure is written back after its fields are set so the filled values
            // are part of the call.
            workflowFunction.SetValue("ATT_HEADER", header);

            // invoke
            logger.Debug("Call to SAP_WAPI_ATTACHMENT_ADD for work item " + workflowItemId);
            // This runs on the shared destination, not the user's; the owner of the document is
            // given by DOCUMENT_OWNER instead.
            workflowFunction.Invoke(SAPSettings.GetRfcDestination);
            logger.Debug("End call to SAP_WAPI_ATTACHMENT_ADD for work item " + workflowItemId);
            
            var structure = new CommonRfcStructure(workflowFunction.GetStructure("ATT_ID"));
            logger.Debug("SAP_WAPI_ATTACHMENT_ADD get atttachment result for work item " + workflowItemId);

            // DOC_ID from the returned ATT_ID structure is the value ActionWorkflowItem passes to
            // SAP as DECISION_NOTE.
            return structure.GetString("DOC_ID");
        }

        /// <summary>
        /// Given a workinf item, find all the recipients of work items that have gone before.
        /// </summary>
        /// <param name="workflowItemId"></param>
        /// <param name="sapUserName"></param>
        /// <returns></returns>
        public List<SAPUserProfile> GetRecipients(string workflowItemId, string sapUserName)
        {
            var users = new List<SAPUserProfile>();
            // The proxy uses the master connection, which is handed back in the finally block
            // after the call.
            var proxy = new WORKITEM_RECIPIENTS.WORKITEM_RECIPIENTS();
            proxy.Connection = SAPSettings.MasterConnection;

            int returncode;
            var recipientList = new WORKITEM_RECIPIENTS.SWRAGENTTable();
            var approvers = new WORKITEM_RECIPIENTS.SWRAGENTTable();

            var logList = new WORKITEM_RECIPIENTS.SWR_MSTRUCTable();
            var messageLines = new WORKITEM_RECIPIENTS.SWR_MESSAGTable();

            try
            {
                // The call fills both recipientList and approvers, but only the approvers table is
                // turned into profiles below.
                proxy.Sap_Wapi_Workitem_Recipients("", sapUserName, workflowItemId, out returncode, ref messageLines, ref logList, ref recipientList, ref approvers);
            }
            finally
            {
                Connection.ReturnConnection(proxy.Connection);
            }

            var helper = new SAPUser();

            SAPUserProfile profile;
            foreach (WORKITEM_RECIPIENTS.SWRAGENT agent in approvers)
            {
                // Only agents of object type "US" (users) are kept; agents of any other type are
                // skipped.
                if (agent.Otype == "US")
                {
                    profile = new SAPUserProfile();
                    // When the profile lookup fails, a placeholder is built so the agent still
                    // appears, e.g. Objid "ABC1" gives first name "Unknown", last name "(ABC1)"
                    // and user name "ABC1".
                    if (!helper.GetProfile(agent.Objid, out profile))
                    {
                        // A fresh instance is used so the placeholder never keeps values the
                        // failed lookup may have left in the out parameter.
                        profile = new SAPUserProfile();
                        profile.FirstName = "Unknown";
                        profile.LastName = "(" + agent.Objid + ")";
                        profile.UserName = agent.Objid;
                    }                    
                    users.Add(profile);
                }
            }

            return users;
        }

        /// <summary>
        /// Write info to container - allows reporting to be simplied.
        /// </summary>
        /// <param name="sapUserName"></param>
        /// <param name="workitemId"></param>
        /// <param name="simpleCollectionValues"></param>
        public void WriteContainer(string sapUserName, string workitemId, NameValueCollection simpleCollectionValues)
        {
            // Writes the given name/value pairs into the work item's container so later reporting
            // can read them there.
            logger.Debug("Start - get WriteContainer for work item - " + workitemId);

            //SAP_WAPI_WRITE_CONTAINER
            //WORKITEM_ID	1000	WORKITEM_ID	X	CHAR	90	0	Work Item
            //ACTUAL_AGENT	19	SO_USRNAM	X	CHAR	24	0	User Name in User Master Record
            //SIMPLE_CONTAINER	X	SWW_SIMPLE	  	CHAR	400	0	Previous Audit Trail SWP-component-content


            IRfcFunction function = SAPSettings.GetRfcDestination.Repository.CreateFunction("SAP_WAPI_WRITE_CONTAINER");
            // The container is written for the item as the given SAP user, who is passed as
            // ACTUAL_AGENT.
            function.SetValue("WORKITEM_ID", workitemId);
            function.SetValue("ACTUAL_AGENT", sapUserName);
            function.SetValue("DO_COMMIT", "X");

            // Each key of the collection becomes one row of SIMPLE_CONTAINER.
            IRfcTable simpleTable = function.GetTable("SIMPLE_CONTAINER");            
            foreach (string key in simpleCollectionValues)
            {
                // Append adds a row and makes it current, so the following SetValue calls fill the
                // new row. Values longer than 255 characters are cut to their first 255, so a
                // 300-character value loses its last 45. Each value must be non-null because its
                // Length is read.
                simpleTable.Append();
                simpleTable.SetValue("ELEMENT", key);
                // max length is 255
                simpleTable.SetValue("VALUE", (simpleCollectionValues[key].Length > 255) ? simpleCollectionValues[key].Substring(0, 255) : simpleCollectionValues[key]);
            }

            // The filled table is set back on the function before the call so all appended rows
            // are sent.
            function.SetValue("SIMPLE_CONTAINER", simpleTable); 
            
            // The write runs on the shared destination and is committed in the same call because
            // DO_COMMIT is "X".
            function.Invoke(SAPSettings.GetRfcDestination);

            logger.Debug("End - get WriteContainer for work item - " + workitemId);
        }

        /// <summary>
        /// Make life easier
        /// </summary>
        /// <param name="field"></param>
        /// <param name="offset"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        private RFC_DB_FLD fld(string field, int offset, int length)
        {
            // Builds one field entry for RFC_READ_TABLE; offset and length are sent as strings,
            // and GetWorkflowHistory passes 0 for both.
            RFC_DB_FLD item = new RFC_DB_FLD();
            item.Fieldname = field;
            item.Offset = offset.ToString();
            item.Length = length.ToString();
            return item;
        }

        /// <summary>
        /// Quote a value for use inside a where clause literal.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string QuoteValue(object value)
        {
            // Doubles single quotes so a value cannot end the literal early, e.g. O'Neil becomes
            // O''Neil; a null object becomes an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Get the Worjflow Object Log for a workflow iten
        /// </summary>
        /// <param name="userQueueItem"></param>
        public List<WorkflowHistory> GetWorkflowHistory(UserQueue userQueueItem)
        {
            // Each completed work item linked to the queue item's business object gives one
            // history entry.
            var items = new List<WorkflowHistory>();

            //proxy 
            ReadTable proxy = new ReadTable();
            // The table read runs on the master connection, which is returned in the finally block
            // after the call.
            proxy.Connection = SAPSettings.MasterConnection;                        

            // set the where clause
            RFC_DB_OPTTable options = new RFC_DB_OPTTable();

            // related to the selected user
            RFC_DB_OPT whereClause = new RFC_DB_OPT();
            // The first option row limits rows to the configured client and to work items in
            // status COMPLETED.
            whereClause.Text = "CLIENT = '" + SAPSettings.Client + "' AND WI_STAT = 'COMPLETED'";
            options.Add(whereClause);

            RFC_DB_OPT wc2 = new RFC_DB_OPT();
            // This second option row begins with a space and AND so it continues the first row's
            // condition when SAP joins the rows. ObjectType and ItemId go through QuoteValue
            // because they are placed inside quoted literals.
            wc2.Text = " AND OBJTYPE = '" + QuoteValue(userQueueItem.ObjectType) + "' AND OBJKEY = '" + QuoteValue(userQueueItem.ItemId) + "'";
            options.Add(wc2);

            RFC_DB_FLDTable fields = new RFC_DB_FLDTable();                        
            // The order of these three fields sets the column positions read after the split:
            // agent at 0, date at 1, work item id at 2.
            fields.Add(fld("WI_AAGENT", 0, 0));
            fields.Add(fld("WI_AED", 0, 0));
            fields.Add(fld("WI_ID", 0, 0));

            // Assemble IRfcTable for results, this is used to store content of the select
            TAB512Table content = new TAB512Table();

            logger.Debug("Start - call RFC_READ_TABLE SWIWIOBJCT");
            try
            {
                // "~" is the column delimiter passed to the read, which is why each result row is
                // split on '~' below.
                proxy.Rfc_Read_Table("~", "", "SWIWIOBJCT", 0, 0, ref content, ref fields, ref options);
                logger.Debug("End - call RFC_READ_TABLE SWIWIOBJCT");
            }
            finally
            {
                Connection.ReturnConnection(proxy.Connection);
            }

            var agentHelper = new SAPUser();
            var log = new Log();
            foreach (TAB512 row in content)
            {
                // Each Wa line holds the three selected columns joined by '~'; every part is
                // trimmed because columns come back padded to their field width.
                var lineItems = row.Wa.Split('~');
                var user = lineItems[0].Trim();
                // The raw date column is turned into a DateTime by SAPHelper.SapDateValue.
                var date = SAPHelper.SapDateValue(lineItems[1].Trim());
                var workItemId = lineItems[2].Trim();

                var userProfile = new SAPUserProfile();

                // Comments come from the local action log by work item id, not from SAP.
                var comments = log.GetCommentsByItemId(workItemId);

                WorkflowHistory history;
                // When the agent has no SAP profile, the entry keeps the raw user name and uses
                // "Unknown" as the full name.
                if (!agentHelper.GetProfile(user, out userProfile))
                {
                    history = new WorkflowHistory(user, "Unknown", date, comments);
                }
                else
                {
                    history = new WorkflowHistory(user, userProfile.FullName, date, comments);
                }


                items.Add(history);
                
                
            }
            
            // Entries keep the order of the rows that RFC_READ_TABLE returned.
            return items;
        }




        /// <summary>
        /// Forward an item to some one else
        /// </summary>
        /// <param name="workItemId"></param>
        /// <param name="fromUser"></param>
        /// <param name="sendToSAPUserName"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public bool ForwardWorkItem(string workItemId, UserProfile.tblUserRow fromUser, string sendToSAPUserName, string comments, out List<ValidationMsg> errors)
        {
            //get the profile of the claimer
            var helper = new SAPUser();
            // Filled by the SAP profile lookup; the target must exist in SAP before anything is
            // forwarded.
            SAPUserProfile sendToProfile;
            UserProfile.tblUserRow sendToPortalUser = null;

            // An unknown SAP user stops the forward at once; errors is assigned on every path so
            // the out parameter is always set.
            if (!helper.GetProfile(sendToSAPUserName, out sendToProfile))
            {
                errors = new List<ValidationMsg>();
                errors.Add(new ValidationMsg("ForwardWorkItem", EventLogEntryType.Error, "SAP User was not found - " + sendToSAPUserName));
                return false;
            }

            // The target may have no portal account; sendToPortalUser stays null then and only the
            // cache refresh below is skipped.
            if (new User().ExistsBySAPUserName(sendToSAPUserName))
            {
                sendToPortalUser = new User().GetBySAPUserName(sendToSAPUserName);
            }

            //validate only different issue handling for output #6590079
            if (string.IsNullOrEmpty(sendToProfile.EmailAddress))
            {
                // A missing email address is only logged as a warning; the forward still goes
                // ahead.
                logger.Warn("SAP User does not have an email address in SAP - " + sendToSAPUserName);
            }

            //perform the forward
            var proxy = new WAPI_FORWARD_WORKITEM.WAPI_FORWARD_WORKITEM();
            proxy.Connection = SAPSettings.MasterConnection;

            // These tables start as null and are filled by the proxy call through its ref and out
            // parameters.
            WAPI_FORWARD_WORKITEM.SWRAGENTTable agent_ids = null;
            int returnCode;
            WAPI_FORWARD_WORKITEM.SWR_WISTAT item_status = null;
            WAPI_FORWARD_WORKITEM.SWR_MSTRUCTable log_list = null;
            WAPI_FORWARD_WORKITEM.SWR_MESSAGTable messageLines = null;

            // call forward
            try
            {
                // The forward is made on the master connection with the current owner's SAP user
                // name as the first argument.
                proxy.Sap_Wapi_Forward_Workitem(fromUser.SAPUserName, "X", "", sendToSAPUserName, workItemId, out item_status, out returnCode, ref messageLines, ref log_list, ref agent_ids);
            }
            finally
            {
                Connection.ReturnConnection(proxy.Connection);
            }

            errors = new List<ValidationMsg>();
            // As with decisions, only a return code of 0 counts as success.
            if (returnCode == 0)
            {
                // The queue row is fetched before RemoveWorkItem so its details can still go into
                // the forward email.
                var removedWorkItem = UserQueue.GetByWorkItem(workItemId, fromUser.UserId);

                // The email is sent before the item is removed from the sender's queue.
                new Email().SendForwardEmail(BLayerCommon.ServiceHelper.ApplicationName(), fromUser, sendToProfile, removedWorkItem, comments);
                UserQueue.RemoveWorkItem(workItemId, fromUser.UserId);
                if (sendToPortalUser != null)
                {
                    // Rebuilds the recipient's cached work queue so the forwarded item can appear
                    // there without waiting for a later refresh.
                    CacheEngine.GetWorkQueue(sendToPortalUser.UserId);
                }
                return true;
            }
            else
            {
                // Only lines with Msg_Type "E" are reported; a failure without any error line
                // yields false with an empty list.
                foreach (WAPI_FORWARD_WORKITEM.SWR_MESSAG line in messageLines)
                {
                    if (line.Msg_Type == "E")
                    {
                        errors.Add(new ValidationMsg("ForwardWorkflowItem", EventLogEntryType.Error, line.Line)); //find the message line so can give them a detailed explanation
                    }

                }
                
            }

            return false;
        }
    }

    /// <summary>
    /// Workflow Record for a single step.
    /// </summary>
    public class WorkflowHistory
    {
        /// <summary>
        /// Built by GetWorkflowHistory from the agent's SAP user name, the profile's full name or
        /// "Unknown", the parsed completion date and the local comments.
        /// </summary>
        public WorkflowHistory(string userName, string name, DateTime approveDate, string comms)
        {
            SapUserName = userName;
            FullName = name;
            ApprovalDate = approveDate;
            Comments = comms;
        }

        /// <summary>
        /// COmments made be the user at the action screen
        /// </summary>
        private string comments;
        /// <summary>
        /// Holds the comments found in the local log for the step's work item id, in the form
        /// GetCommentsByItemId returns them.
        /// </summary>
        public string Comments
        {
            get { return comments; }
            set { comments = value; }
        }
        

        /// <summary>
        /// Date
        /// </summary>
        private DateTime approvalDate;
        /// <summary>
        /// Completion date parsed from the SAP date column of the step's work item.
        /// </summary>
        public DateTime ApprovalDate
        {
            get { return approvalDate; }
            set { approvalDate = value; }
        }

        /// <summary>
        /// User Full name
        /// </summary>
        private string fullName;
        public string FullName
        {
            get { return fullName; }
            set { fullName = value; }
        }

        /// <summary>
        /// SAP User Name
        /// </summary>
        private string sapUserName;
        public string SapUserName
        {
            get { return sapUserName; }
            set { sapUserName = value; }
        }
    }
}
