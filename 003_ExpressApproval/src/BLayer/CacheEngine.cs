/*
 * Pulls each registered user's pending SAP workflow items into a shared in-memory queue and emails
 * users about new items or periodic summaries. PeriodicRefresh is the entry point. It blocks
 * overlapping runs, loads lookup caches and fills the user rows. It can then run a bulk pass,
 * GetWorkQueueChanges, that finds which users gained items, and calls GetWorkQueue for each user;
 * that method reads the user's SAP worklist, adds new items through GetAdditionalWorkflowInfo and
 * drops vanished ones. State shared across calls lives in static fields: cachedData, whose
 * UserQueueList is locked on every change, the bulk-pass results, and the inherited Loaded flag.
 */
namespace BLayer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using ExpressApproval.BLayer;
    using BLayerCommon;
    using SAP.Connector;
    using SAP.Middleware.Connector;
    using SAPConnectorCommon;
    using Common.Utility;
    using NLog;
    using TimeZoneInfo = BLayerCommon.TimeZoneInfo;
    
    public class CacheEngine : CacheEngineBase
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Passed whole to LookupCache.LoadAllLookupCaches when the application is not SRMApproval;
        /// the meaning of each entry's arguments is set by Lookup and LookupCache.
        /// </summary>
        private static readonly Lookup[] LookupFields = new [] {
            new Lookup("AUGRU", "AUGRU", "BEZEI", "VBAK", String.Empty),
            new Lookup("USER", "NA", "NA", "CUSTOM", String.Empty),
            new Lookup("CONDTYPE", "KSCHL", "VTEXT", String.Empty, String.Empty),
            new Lookup("VENDOR", "LIFNR", "MCOD1", "BAPIEKKOL", "KREDA"),
            new Lookup("PMTTRMS", "ZTERM", "VTEXT", "BAPIEKKOL", String.Empty),
            new Lookup("PUR_GROUP", "EKGRP", "EKNAM", "BAPIEKKOL", String.Empty),
            new Lookup("DOC_TYPE", "BSART", "BATXT", "BAPIEKKOL", String.Empty, "BSTYP", "F"),
            new Lookup("PURCH_ORG", "EKORG", "EKOTX", "BAPIEKKOL", String.Empty),
            new Lookup("UNIT", "MSEH3", "MSEHL", "BAPIEKPOC", String.Empty),
            new Lookup("PLANT", "WERKS", "NAME1", "BAPIEKPOC", String.Empty),
            new Lookup("ACCTASSCAT", "KNTTP", "KNTTX", "BAPIEKPOC", String.Empty),
            new Lookup("BUS_AREA", "GSBER", "GTEXT", "BAPIEKKN", String.Empty),
            new Lookup("COST_CTR", "KOSTL", "KTEXT", "BAPIEKKN", String.Empty),
            new Lookup("CURRENCY", "WAERS", "LTEXT", "BAPIEKKOL", String.Empty),
            new Lookup("G_L_ACCT", "SAKAN", "TXT50", "BAPIEKKN", "SAKO_CORE"),
            new Lookup("PO_REL_COD", "FRGCO", "FRGCT", "BAPIMMPARA", "/MITABEX/FRGCO"),
            new Lookup("MAT_GRP", "MATKL", "WGBEZ", "BAPIEKPO", String.Empty),
            new Lookup("WI_PRIO", "_LOW", "_TEXT", "SWR_WIHDR", String.Empty),
            new Lookup("SO_DOC_TYPE", "AUART", "BEZEI", "VBAK", "H_TVAK"),
            new Lookup("WBS_ELEMENT", "POSID", "POST1", "COBL", "PRPMP"),
            new Lookup("CALCTYPCON", "_LOW", "_TEXT", "BAPISDCOND", String.Empty)};
        /// <summary>
        /// Set under ProcessingLock at the start of PeriodicRefresh and cleared in its finally; a
        /// call that finds it set returns false at once, so two runs of PeriodicRefresh never
        /// overlap.
        /// </summary>
        private static bool CurrentlyProcessing = false;
        private static readonly object ProcessingLock = new object();

        /// <summary>
        /// SRM runs load only this USER lookup through LookupCache, next to LookupCacheSRM's own F4
        /// caches.
        /// </summary>
        private static readonly Lookup[] LookupFieldsSRM = new [] {
            new Lookup("USER", "NA", "NA", "CUSTOM", String.Empty)};

        /// <summary>
        /// SAP user names that gained at least one work item since the previous bulk pass; rebuilt
        /// by each GetWorkQueueChanges and read by GetWorkQueue to skip users that did not change.
        /// </summary>
        private static System.Collections.Hashtable UserListWhoChanged = new System.Collections.Hashtable();
        /// <summary>
        /// Keys are the SAP user name joined to the work item id, values the work item id, from the
        /// latest bulk pass; the next pass compares against its keys to find new items, and the
        /// deletion step searches its values.
        /// </summary>
        private static System.Collections.Hashtable UsersTotalWorklist = new System.Collections.Hashtable();
        /// <summary>
        /// True only after a bulk pass ends without an exception; while false, GetWorkQueue queries
        /// SAP for every user instead of only the changed ones.
        /// </summary>
        private static bool BulkListProcessCompleted = false;

        /// <summary>
        /// Created by PeriodicRefresh when null and cleared by ResetCache; holds the registered
        /// users and the shared UserQueueList, which every change in this class makes under
        /// lock(cachedData.UserQueueList).
        /// </summary>
        internal static CacheData cachedData;


        /// <summary>
        ///     Reset the cache
        /// </summary>
        public static void ResetCache()
        {
            // The next PeriodicRefresh then builds a new CacheData, and because Loaded stays false
            // until that run ends, it marks the items it finds as notified without sending
            // per-item approval emails for them.
            cachedData = null;
            Loaded = false;
        }

        /// <summary>
        ///     Method to periodically refresh the cache
        /// </summary>
        /// <returns>Whether the refresh was a success</returns>
        public static bool PeriodicRefresh()
        {
            // For callers that don't need to know whether another run was in progress; the flag is
            // discarded.
            bool cacheAlreadyRunning = false;
            return PeriodicRefresh(ref cacheAlreadyRunning);
        }

        /// <summary>
        ///     Method to periodically refresh the cache
        /// </summary>
        /// <returns>Whether the refresh was a success</returns>
        public static bool PeriodicRefresh(ref bool cacheAlreadyRunning)
        {
            // Returns true when the run completes, and false when another run is in progress
            // (setting cacheAlreadyRunning) or when any step throws; exceptions are logged, not
            // rethrown. Steps run in this order: lookup caches, user rows, optional bulk pass,
            // then the per-user queue refresh and emails.
            logger.Info("Workflow engine process started");
            // Each run gets a new LogGuid in NLog's mapped context so its log lines can be
            // grouped.
            NLog.MDC.Set("LogGuid", Guid.NewGuid().ToString());
            lock (ProcessingLock)
            {
                // The early return sits before the try, so its finally does not clear the flag
                // that the running call still owns.
                if (CurrentlyProcessing == true)
                {
                    cacheAlreadyRunning = true;
                    logger.Info("Workflow engine process ended - is is currently already running.");
                    return false;
                }
                CurrentlyProcessing = true;
            }
            try
            {
                // Release codes are loaded for every application except SRMApproval, which loads
                // its F4 caches below instead.
                if (ServiceHelper.ApplicationName() != "SRMApproval")
                {
                    logger.Debug("Start - load release groups (if required).");
                    LookupCacheReleaseCodes.LoadReleaseCodes(ServiceHelper.ApplicationName());
                    logger.Debug("End - load release groups (if required).");
                }

                if (ServiceHelper.ApplicationName() == "SRMApproval")
                {
                    logger.Debug("Start - load SRM lookup cache (if required).");
                    LookupCacheSRM.LoadAllF4Caches();
                    LookupCache.LoadAllLookupCaches(LookupFieldsSRM);
                    logger.Debug("End - load SRM lookup cache (if required).");
                }
                else
                {
                    logger.Debug("Start - load lookup cache (if required).");
                    LookupCache.LoadAllLookupCaches(LookupFields);
                    logger.Debug("End - load lookup cache (if required).");
                }

                // set up the cached data
                if (cachedData == null)
                {
                    // Created only once; later runs reuse the same object, so queued items carry
                    // over from run to run.
                    cachedData = new CacheData();
                }

                // get the registered users
                logger.Debug("Start - load registered users into cache.");
                // Must follow the creation above, because LoadUserData locks cachedData.Users; a
                // failure there is rethrown and ends the run with false.
                LoadUserData();
                logger.Debug("End - load registered users into cache.");

                // When enabled, one bulk read finds which users gained work items so GetWorkQueue
                // can skip the rest; if that pass fails, BulkListProcessCompleted stays false and
                // every user is queried.
                if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.LoadAllUsersInBulkWorkflowProcess))
                {
                    GetWorkQueueChanges(cachedData.Users.tblUser);
                }

                lastLoad = thisLoad;

                Email notifier = new Email();

                // sent counts approval emails and approval summaries; emailsSent counts periodic
                // summary emails.
                int sent = 0;
                int emailsSent = 0;
                // for each user, get their queue items and email them as required
                foreach (UserProfile.tblUserRow user in cachedData.Users.tblUser)
                {
                    logger.Debug("Start - Get users work queue.");
                    // Passing true marks this as the engine's call, so the bulk-pass skip in
                    // GetWorkQueue applies.
                    GetWorkQueue(user, true);
                    logger.Debug("End - Get users work queue.");

                    logger.Debug(
                                 $"UserEmails tzTimeofDay:{TimeZoneInfo.GetTzFromLocalTime(user.TimeZone).TimeOfDay} notifFromTOD:{user.NotificationsFrom.TimeOfDay} usernotiftoTOD:{user.NotificationsTo.TimeOfDay} userIsLastSumNull:{user.IsLastSummaryRunNull()} user:{user.EmailAddress}");

                    // if the user doesn't want emails, ignore it..
                    if ((user.IsSuppressNotificationsNull() || (user.SuppressNotifications == false)) == false)
                    {
                        // Reached only when SuppressNotifications is present and true; a null or
                        // false value lets the user through.
                        continue;
                    }
                    // The time of day GetTzFromLocalTime returns for the user's TimeZone must lie
                    // between NotificationsFrom and NotificationsTo, both ends inclusive, and a
                    // null end is open. Example: From 08:00, To 18:00 and a user time of 07:30
                    // skips the user for this run, so their new items are not yet marked notified
                    // and are picked up by a later run inside the window.
                    if (!user.IsNotificationsFromNull())
                    {
                        if (TimeZoneInfo.GetTzFromLocalTime(user.TimeZone).TimeOfDay < user.NotificationsFrom.TimeOfDay)
                        {
                            continue;
                        }
                    }
                    if (!user.IsNotificationsToNull())
                    {
                        if (TimeZoneInfo.GetTzFromLocalTime(user.TimeZone).TimeOfDay > user.NotificationsTo.TimeOfDay)
                        {
                            continue;
                        }
                    }

                    // Holds the new items to email; items are added only while Loaded is true.
                    List<UserQueue> queue = new List<UserQueue>();

                    List<UserQueue> usersUserQueue = UserQueue.GetUsersQueue(user.UserId, false);

                    // add items that are new
                    foreach (UserQueue item in usersUserQueue)
                    {
                        // Every unnotified item is flagged as notified, under the shared
                        // UserQueueList lock, even when it is not queued, so items found before
                        // Loaded becomes true never get their own approval email.
                        if (item.IsNotified == false)
                        {
                            if (queue.Contains(item) == false)
                            {
                                if (Loaded)
                                {
                                    queue.Add(item);
                                }
                            }
                            lock (cachedData.UserQueueList)
                            {
                                item.IsNotified = true;
                            }
                        }
                    }

                    // Set when a periodic summary goes out; that summary then takes the place of
                    // the per-item emails for this run.
                    bool isSummaryRun = false;

                    // A summary is due only when SummaryFrequencyId is present, positive and not
                    // Never, the time window above holds, and LastSummaryRun is null or now is
                    // past the date part of AddSummaryPeriod(LastSummaryRun, frequency). Because
                    // .Date cuts the time to midnight, a period end of 14:00 on some day makes the
                    // summary due from midnight at the start of that day.
                    if ((user.IsSummaryFrequencyIdNull() == false) && (user.SummaryFrequencyId > 0) && (user.SummaryFrequencyId != (int)User.SummaryFrequency.Never))
                    {
                        if (user.IsNotificationsFromNull() || TimeZoneInfo.GetTzFromLocalTime(user.TimeZone).TimeOfDay >= user.NotificationsFrom.TimeOfDay)
                        {
                            if (user.IsNotificationsToNull() || TimeZoneInfo.GetTzFromLocalTime(user.TimeZone).TimeOfDay <= user.NotificationsTo.TimeOfDay)
                            {
                                //If IsLastSummaryRunNull send the summary now!
                                if (user.IsLastSummaryRunNull() || DateTime.Now > AddSummaryPeriod(user.LastSummaryRun, (User.SummaryFrequency)user.SummaryFrequencyId).Date)
                                {
                                    // this user's time for summary has come...
                                    List<UserQueue> fullQueue = UserQueue.GetUsersQueue(user.UserId, false);
                                    // The summary lists the user's whole queue, fetched again, not
                                    // only the new items; a failed send is logged and leaves
                                    // isSummaryRun false, so the new items are then mailed by the
                                    // branch below.
                                    try
                                    {
                                        // With SuppressEmptyNotifs set, an empty queue sends
                                        // no summary.
                                        if ((SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SuppressEmptyNotifs) == false) ||
                                            (fullQueue.Count > 0))
                                        {
                                            logger.Debug(
                                                         $"Sending Summary Email Count:{fullQueue.Count} user:{user.UserId}");

                                            notifier.SendPeriodNotification(ServiceHelper.ApplicationName(), user, fullQueue);
                                            logger.Debug("Summary email sent to user (" + user.UserId + ") - " + user.UserName);
                                            isSummaryRun = true;
                                            emailsSent++;
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        logger.LogException(LogLevel.Error, "Error sending summary email to " + user.EmailAddress, e);
                                    }
                                }
                            }
                        }
                    }

                    //If there was no summary run and there IS something in the queue to send then continue!
                    if (!isSummaryRun && queue.Count > 0)
                    {
                        // this is a new batch of approvals.. send an email about them...     
                        if (queue.Count > short.Parse(UtilityHelper.GetAppSetting("MAXAPPROVALEMAILS")))
                        {
                            //If number of approvals queue items is greater than MAXAPPROVALEMAILS that is specified in the configuration file, send an approval summary email  
                            try
                            {
                                // Reached when the new-item count is above MAXAPPROVALEMAILS;
                                // short.Parse throws on a value that is not a number, and the
                                // outer catch turns that into a failed run. Example: with
                                // MAXAPPROVALEMAILS of 5, six new items send one approval summary,
                                // while five send five separate emails.
                                notifier.SendApprovalSummary(ServiceHelper.ApplicationName(), user, queue);
                                logger.Debug("Approval Summary email sent to user (" + user.UserId + ") - " + user.UserName);
                                sent++;
                            }
                            catch (Exception e)
                            {
                                logger.LogException(LogLevel.Error, "Error sending approval email to " + user.EmailAddress, e);
                            }
                        }

                        //If number of approvals queue items are less than MAXAPPROVALEMAILS specified in the configuration file then send an email for each approval queue item.
                        else
                        {
                            // Each email is tried on its own, so one failure is logged and the
                            // remaining items are still sent.
                            foreach (UserQueue item in queue)
                            {
                                try
                                {
                                    //If flag for not sending e-mails for unknown types are found then do not send.
                                    if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.KnownWorkflowTypesOnly) && item.WorkflowType == WorkflowTypeEnum.Other)
                                    {
                                        // These Other items were already marked notified above, so
                                        // they are not offered again on later runs.
                                        logger.Debug("Not sending unknown workflow types emails");
                                    }
                                    else
                                    {
                                        notifier.SendApprovalEmail(ServiceHelper.ApplicationName(), user, item);
                                        logger.Debug("Approval email sent to user (" + user.UserId + ") - " + user.UserName);
                                        sent++;
                                    }
                                }
                                catch (Exception e)
                                {
                                    logger.LogException(LogLevel.Error, "Error sending approval email to " + user.EmailAddress, e);
                                }
                            }
                        }
                    }
                }
                if (sent > 0)
                    logger.Info(sent + " Approval Emails were sent.");
                if (emailsSent > 0)
                    logger.Info(emailsSent + " Summary Report emails were sent.");

                // Set only at the end of a run that completed; from then on, runs email the new
                // items they find.
                Loaded = true;
                
                return true;
            }
            catch (Exception e)
            {
                logger.LogException(LogLevel.Fatal, "Error running Workflow Engine", e);
                return false;
            }
            finally
            {
                logger.Info("Workflow engine process ended.");
                // Runs even after an exception, so the next scheduled call is not blocked.
                CurrentlyProcessing = false;
            }
        }

        /// <summary>
        /// Calls SAP_WAPI_GET_WI_ALL for all pending work items; with KnownWorkflowTypesOnly, one
        /// TASK_FILTER row is appended for each mapped ExternalType so only those tasks come back.
        /// GetWorkQueueChanges reads WI_ID from the returned WORKLIST table.
        /// </summary>
        private static IRfcTable GetAllPendingWorkItems()
        {
            logger.Debug("Start - GetAllPendingWorkItems");
            IRfcFunction fm;
            fm = SAPSettings.GetRfcDestination.Repository.CreateFunction("SAP_WAPI_GET_WI_ALL");
            if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.KnownWorkflowTypesOnly))
            {
                IRfcTable filter = fm.GetTable("TASK_FILTER");
                ExpressApproval.BLayer.WorkflowDS.tblWorkflowTypeMapDataTable workflowMap = ExpressApproval.BLayer.WorkflowTypeMap.WorkflowMapping;
                foreach (ExpressApproval.BLayer.WorkflowDS.tblWorkflowTypeMapRow row in workflowMap)
                {
                    // Append adds a row and makes it the current row, so SetValue fills that new
                    // row.
                    filter.Append();
                    filter.SetValue("WI_RH_TASK", row.ExternalType);
                    logger.Debug("Append Task - " + row.ExternalType);
                }
                fm.SetValue("TASK_FILTER", filter);
            }
            fm.Invoke(SAPSettings.GetRfcDestination);
            return fm.GetTable("WORKLIST");
        }

        /// <summary>
        /// Bulk pass: gets all pending work item ids from SAP and reads their assigned users from
        /// SWWUSERWI through RFC_READ_TABLE. It records which registered users gained items since
        /// the previous pass and removes queue items whose work item is pending for no registered
        /// user. Any exception is logged and leaves BulkListProcessCompleted false.
        /// </summary>
        private static void GetWorkQueueChanges(UserProfile.tblUserDataTable users)
        {
            try
            {
                logger.Debug("GetWorkQueueChanges started");
                // Cleared first, so a pass that fails partway never leaves an earlier true value
                // in place.
                BulkListProcessCompleted = false;

                logger.Debug("Call to get header records");
                IRfcTable wiheaderFull = GetAllPendingWorkItems();
                logger.Debug("End Call to get header records. Total records = " + wiheaderFull.Count);

                // Replaced rather than cleared, then refilled by the loop below.
                UserListWhoChanged = new System.Collections.Hashtable();
                
                RFC_DB_OPTTable iOptions = new RFC_DB_OPTTable();                
                iOptions.Add(new RFC_DB_OPT());
                // RFC_READ_TABLE joins the option rows into one WHERE clause; this first row
                // limits the read to the configured client.
                iOptions[0].Text = "MANDT = '" + SAPSettings.Client + "'";

                // Ids are packed up to four per option row: counter runs 0 to 3, and the row is
                // added when it reaches 3. With five ids the rows are the client row, " AND WI_ID
                // IN (", "'1','2','3','4'", ",'5'" and ")"; later rows open with a comma because
                // isComma is already true.
                int counter = 0;
                RFC_DB_OPT inner = new RFC_DB_OPT();
                // With no pending items, neither the IN row nor the closing row is added, so the
                // read is limited only by client.
                if (wiheaderFull.Count > 0)
                {
                    inner.Text = " AND WI_ID IN (";
                    iOptions.Add(inner);
                }

                bool isComma = false;
                foreach (IRfcStructure swr in wiheaderFull)
                {
                    String wi_id = swr.GetString("WI_ID");

                    if (counter == 0)
                    {
                        inner = new RFC_DB_OPT();
                        if (isComma)
                            inner.Text += ",";

                        inner.Text += "'" + wi_id + "'";

                        isComma = true;
                    }
                    else
                    {
                        inner.Text += ",'" + wi_id + "'";
                    }

                    // cannot add more than 3 options at a time
                    if (counter == 3)
                    {
                        iOptions.Add(inner);
                        logger.Debug("Work item query text = " + inner.Text);
                        counter = 0;
                    }
                    else
                    {
                        counter++;
                    }
                }
                // Adds the last, partly filled row; when the id count is a multiple of four,
                // counter is back at 0 and that row was already added inside the loop, so it is
                // not added twice.
                if ((counter > 0) && (inner != null))
                {
                    iOptions.Add(inner);
                }
                // The closing ")" belongs to the "IN (" row, added only with pending items.
                if(wiheaderFull.Count > 0)
                {
                    inner = new RFC_DB_OPT();
                    inner.Text = ")";
                    iOptions.Add(inner);
                }

                logger.Debug("GetWorkQueueChanges - total options to submit - " + iOptions.Count);

                // Becomes UsersTotalWorklist once all rows are read.
                Hashtable iUsersTotalWorklist = new Hashtable();
                ReadTable iRt = new ReadTable();
                iRt.Connection = SAPSettings.MasterConnection;
                RFC_DB_FLDTable iFields = new RFC_DB_FLDTable();
                iFields.Add(ExpressApproval.BLayer.Helper.HelperBase.fld("WI_ID",0,0));
                iFields.Add(ExpressApproval.BLayer.Helper.HelperBase.fld("USER_ID",0,0));

                logger.Debug("Start - call RFC_READ_TABLE SWWUSERWI");
                TAB512Table iData = new TAB512Table();
                try
                {
                    // "~" is the field delimiter that the split below relies on; the connection is
                    // returned in finally even if the read throws.
                    iRt.Rfc_Read_Table("~", "", "SWWUSERWI", 0, 0, ref iData, ref iFields, ref iOptions);
                    logger.Debug("End - call RFC_READ_TABLE SWWUSERWI");
                }
                finally
                {
                    Connection.ReturnConnection(iRt.Connection);
                }

                foreach (TAB512 tData in iData)
                {
                    // Fields come back in the order given in iFields: WI_ID first, then USER_ID.
                    string[] workLineData = tData.Wa.Split('~');
                    string tempWI_ID = workLineData[0].Trim();
                    string tempUser_ID = workLineData[1].Trim();

                    // Only rows whose USER_ID matches a registered user's SAPUserName count;
                    // single quotes are doubled for the DataTable filter expression.
                    if (users.Select("SAPUserName='" + tempUser_ID.Replace("'", "''") + "'") != null && users.Select("SAPUserName='" + tempUser_ID.Replace("'", "''") + "'").GetLongLength(0) != 0)
                    {
                        // Hashtable.Add throws on a repeated user and item key, which ends the
                        // pass in the catch below.
                        iUsersTotalWorklist.Add(tempUser_ID + tempWI_ID, tempWI_ID);
                        logger.Debug("New work item found - " + tempWI_ID);
                        // A user is marked changed when one of their keys is missing from the
                        // previous pass. Example: items 10 and 11 last pass and 10, 11 and 12 now
                        // marks the user, while only 10 now does not, since vanished items are
                        // handled by the deletion step. On the first pass the previous table is
                        // empty, so every user with an item is marked.
                        if (!UsersTotalWorklist.ContainsKey(tempUser_ID + tempWI_ID) && !UserListWhoChanged.ContainsKey(tempUser_ID))
                        {
                            UserListWhoChanged.Add(tempUser_ID, tempUser_ID);
                            logger.Debug("New workflow entries for " + tempUser_ID);
                        }
                    }                    
                } // Foreach TableRow

                UsersTotalWorklist = iUsersTotalWorklist;

                // flag items for deletion that don't have a corresponding work item.
                List<UserQueue> userQueue = UserQueue.GetAllQueueItems();
                bool itemsFlaggedForDeletion = false;
                foreach (UserQueue item in userQueue)
                {
                    // ContainsValue searches the ids of all users' items, so a queue item stays
                    // while any registered user still has that work item pending.
                    if (!UsersTotalWorklist.ContainsValue(item.WorkflowItemId))
                    {
                        logger.Debug("Item flagged for deletion - " + item.WorkflowItemId);
                        item.FlagForDeletion = true;
                        itemsFlaggedForDeletion = true;
                    }
                }

                // remove flagged for deletion items
                if (itemsFlaggedForDeletion)
                {
                    lock (cachedData.UserQueueList)
                    {
                        logger.Debug("Items removed - begin");
                        // Uses the same lock as every other UserQueueList change in this class.
                        cachedData.UserQueueList.RemoveAll(delegate(UserQueue queue)
                                                           {
                                                               return queue.FlagForDeletion == true;
                                                           });
                        logger.Debug("Items removed - end");
                    }
                }

                BulkListProcessCompleted = true;
                logger.Debug("BulkListProcessCompleted - completed");
            }
            catch (Exception ex)
            {
                logger.LogException(LogLevel.Error, ex.Message, ex);
                BulkListProcessCompleted = false;
            }        
        }

        /// <summary>
        /// Refreshes one user's queue outside the engine, so the bulk-pass skip does not apply;
        /// GetByUserId(userId)[0] throws when no user row has that id, and cachedData must already
        /// exist for the queue changes.
        /// </summary>
        public static void GetWorkQueue(int userId)
        {
            BLayerCommon.UserProfileTableAdapters.tblUserTableAdapter adp = new BLayerCommon.UserProfileTableAdapters.tblUserTableAdapter();
            GetWorkQueue(adp.GetByUserId(userId)[0], false);
        }
        /// <summary>
        /// Calls SAP_WAPI_CREATE_WORKLIST for the user's worklist, filtered by the configured
        /// statuses and, with KnownWorkflowTypesOnly, by the mapped task types. Items not yet
        /// queued for this user go to GetAdditionalWorkflowInfo, items already queued get their
        /// header refreshed, and this user's queue entries missing from the returned list are
        /// removed.
        /// </summary>
        private static void GetWorkQueue(UserProfile.tblUserRow user, bool processEngineInvoked)
        {
            if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.LoadAllUsersInBulkWorkflowProcess))
            {
                // Skips the SAP call only for engine calls after a completed bulk pass that did
                // not mark this user; a user who only lost items is skipped too, because the bulk
                // pass already removed items pending for no registered user.
                if (processEngineInvoked && BulkListProcessCompleted && !UserListWhoChanged.ContainsKey(user.SAPUserName))
                {
                    return;
                }
            }

            SAP_WAPI_CREATE_WORKLIST.SAP_WAPI_CREATE_WORKLIST rfc = new SAP_WAPI_CREATE_WORKLIST.SAP_WAPI_CREATE_WORKLIST();
            rfc.Connection = SAPSettings.MasterConnection;

            logger.Debug("Start - call SAP users users queue - " + user.UserName);
            logger.Debug("SAP User Name - " + user.SAPUserName);

            SAP_WAPI_CREATE_WORKLIST.SWR_WIADDATTRTable WI_ADD_ATTR;
            SAP_WAPI_CREATE_WORKLIST.SWR_WIHDRTable WI_HDR;
            SAP_WAPI_CREATE_WORKLIST.SWRTTASK WI_TASKS = new SAP_WAPI_CREATE_WORKLIST.SWRTTASK();

            SAP_WAPI_CREATE_WORKLIST.SWRTSTATUS WI_STAT = new SAP_WAPI_CREATE_WORKLIST.SWRTSTATUS();

            // WrkFlowStatusFilter is a '|' separated list of work item statuses passed as the status
            // filter; when empty no status filter is sent.
            if (!string.IsNullOrEmpty(SystemSetting.GetSetting(SystemSetting.SettingKey.WrkFlowStatusFilter)))
            {
                string[] WorkItemStatuses = BLayerCommon.SystemSetting.GetSetting(SystemSetting.SettingKey.WrkFlowStatusFilter).Split('|');
                foreach (string SwiOption in WorkItemStatuses)
                {
                    SAP_WAPI_CREATE_WORKLIST.SWR_STATUS tempSwrStatus = new SAP_WAPI_CREATE_WORKLIST.SWR_STATUS();
                    tempSwrStatus.Wi_Stat = SwiOption;
                    WI_STAT.Add(tempSwrStatus);
                }
            }

            if(SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.KnownWorkflowTypesOnly))
            {
                // One SWR_TASK per mapped ExternalType, the same set that GetAllPendingWorkItems
                // sends as TASK_FILTER.
                foreach (ExpressApproval.BLayer.WorkflowDS.tblWorkflowTypeMapRow row in ExpressApproval.BLayer.WorkflowTypeMap.WorkflowMapping.Rows)
                {
                    
                    SAP_WAPI_CREATE_WORKLIST.SWR_TASK tempSwrTask = new SAP_WAPI_CREATE_WORKLIST.SWR_TASK();
                    tempSwrTask.Wi_Rh_Task = row.ExternalType;                  
                    WI_TASKS.Add(tempSwrTask);
                }
            }

            Int32 retCode = 0;
            SAP_WAPI_CREATE_WORKLIST.SWR_MSTRUCTable messageTable = new SAP_WAPI_CREATE_WORKLIST.SWR_MSTRUCTable();
            SAP_WAPI_CREATE_WORKLIST.SWR_MESSAGTable rtMessages = new SAP_WAPI_CREATE_WORKLIST.SWR_MESSAGTable();
            WI_ADD_ATTR = new SAP_WAPI_CREATE_WORKLIST.SWR_WIADDATTRTable();
            WI_HDR = new SAP_WAPI_CREATE_WORKLIST.SWR_WIHDRTable();
            try
            {
                // The status and task tables are passed both as inputs and by ref; WI_HDR receives
                // the header rows, and the SAP user name selects whose worklist is read.
                rfc.Sap_Wapi_Create_Worklist(
                                             WI_STAT,
                                             WI_TASKS,
                                             String.Empty,
                                             "",
                                             "",
                                             "",
                                             user.SAPUserName,
                                             out retCode,
                                             ref rtMessages,
                                             ref messageTable,
                                             ref WI_STAT,
                                             ref WI_TASKS,
                                             ref WI_HDR,
                                             ref WI_ADD_ATTR);

                logger.Debug("Finish - call SAP users users queue - " + user.UserName);
            }
            finally
            {
                // Returned in finally so that a failed call still releases the connection.
                Connection.ReturnConnection(rfc.Connection);
            }

            // Ids SAP returned for this user, checked by the removal step below; an id that
            // repeats is stored once.
            Hashtable iUserHash = new Hashtable();

            // get a list of live items that are in the current queue, delete the rest...
            List<SAP_WAPI_CREATE_WORKLIST.SWR_WIHDR> uwlitemsList = new List<SAP_WAPI_CREATE_WORKLIST.SWR_WIHDR>();
            List<UserQueue> existing = new List<UserQueue>();
            
            logger.Debug("Start - loop through each item in queue");
            foreach (SAP_WAPI_CREATE_WORKLIST.SWR_WIHDR uwlitem in WI_HDR)
            {
                if (!iUserHash.ContainsKey(uwlitem.Wi_Id))
                {
                    iUserHash.Add(uwlitem.Wi_Id, uwlitem.Wi_Id);
                }

                logger.Debug("Check if item is already in the queue");
                // The lookup is per user, so a work item assigned to two users is queued once for
                // each of them.
                UserQueue queueitem = UserQueue.GetByWorkItem(uwlitem.Wi_Id, user.UserId);

                if (queueitem == null)
                {
                    logger.Debug("New Item for queue. - " + uwlitem.Wi_Id);
                    uwlitemsList.Add(uwlitem);
                }
                else
                {
                    // Replaces the stored header with the latest one from SAP.
                    queueitem.WorkflowItem = uwlitem;
                    existing.Add(queueitem);
                    logger.Debug("Item already in queue. - " + uwlitem.Wi_Id);
                }                
            }
            if (uwlitemsList.Count > 0)
            {
                // Only new items need the extra object lookup in SAP.
                GetAdditionalWorkflowInfo(user.UserId, user.SAPUserName, uwlitemsList);
            }
            logger.Debug("Finish - loop through each item in queue");

            // now check the users current queue - if something isnt in the current list it shouldnt be in the db... delete it!
            List<UserQueue> wlitemsList = UserQueue.GetUsersQueue(user.UserId, false);
            foreach (UserQueue queueitem in wlitemsList)
            {
                // Removal matches both the item id and the user, so other users' entries for the
                // same work item stay.
                if (!iUserHash.ContainsKey(queueitem.WorkflowItemId))
                {
                            lock (cachedData.UserQueueList)
                            {
                                logger.Debug("Item removed from queue. - " + queueitem.WorkflowItemId);
                                cachedData.UserQueueList.RemoveAll(delegate(UserQueue x) { return x.WorkflowItemId == queueitem.WorkflowItemId && x.UserId == user.UserId; });
                            }
                }
            }
            
        }

        /// <summary>
        /// For each new header, resolves its task through WorkflowTypeMap and adds UserQueue
        /// entries to cachedData.UserQueueList. Unmapped tasks get an Other entry with "NA" object
        /// and map id -1, without a SAP call. Mapped tasks call Sap_Wapi_Get_Objects and add one
        /// entry per returned object whose Typeid equals the mapping's BusinessObject, so two
        /// matching objects give two entries. With no match, an Other entry keeps the last object's
        /// Typeid, or an empty string if none came back. One connection serves all items and is
        /// returned in finally.
        /// </summary>
        private static void GetAdditionalWorkflowInfo(int userId, string sapUserName, List<SAP_WAPI_CREATE_WORKLIST.SWR_WIHDR> uwlitemsList)
        {
            GetObjects.Get_Objects rfc = new GetObjects.Get_Objects();
            rfc.Connection = SAPSettings.MasterConnection;

            try
            {
                foreach (SAP_WAPI_CREATE_WORKLIST.SWR_WIHDR rfcitem in uwlitemsList)
                {
                    bool isMapped;
                    string extType;
                    WorkflowDS.tblWorkflowTypeMapRow workflowTypeMap = WorkflowTypeMap.GetTypeByExternalType(rfcitem.Wi_Rh_Task, out isMapped, out extType);
                    if(!isMapped)
                    {
                        lock(cachedData.UserQueueList)
                        {
                            cachedData.UserQueueList.Add(new UserQueue("NA", userId, rfcitem.Wi_Id, rfcitem, WorkflowTypeEnum.Other, "NA", extType, isMapped, -1, rfcitem.Wi_Chckwi, sapUserName));
                        }
                        logger.Debug("GetAdditionalWorkflowInfo - no type found for item - " + rfcitem.Wi_Id);     
                        continue;   
                    }

                    GetObjects.SWR_OBJ_2Table OBJECT_ITEMS = new GetObjects.SWR_OBJ_2Table();
                    GetObjects.SWR_OBJECTTable OBJECT = new GetObjects.SWR_OBJECTTable();
                    GetObjects.SWR_MSTRUCTable messageTable = new GetObjects.SWR_MSTRUCTable();
                    GetObjects.SWR_MESSAGTable rtMessages = new GetObjects.SWR_MESSAGTable();
                    int retCode;
                    GetObjects.SWR_OBJECT leadingObject = null;
                    GetObjects.SWR_OBJ_2 leadingObject2 = null;

                    string wiToUse = rfcitem.Wi_Id;                
                    if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.WrkFlowReadCHCKWI))
                    {
                        // With WrkFlowReadCHCKWI the object lookup uses 12 characters taken from
                        // position 20 of Wi_Creator instead of the item id; Wi_Creator shorter than 32
                        // characters makes Substring throw.
                        wiToUse = rfcitem.Wi_Creator.Substring(20, 12);
                    }
                    logger.Debug("Reference id used to call Sap_Wapi_Get_Objects is " + wiToUse);
                    rfc.Sap_Wapi_Get_Objects("", sapUserName, wiToUse, out leadingObject, out leadingObject2, out retCode, ref rtMessages, ref messageTable, ref OBJECT, ref OBJECT_ITEMS);                
                    bool isTypeMapped = false;
                    string type = string.Empty;
                    foreach (GetObjects.SWR_OBJ_2 objectRow in OBJECT_ITEMS)
                    {
                        type = objectRow.Typeid;
                        if (objectRow.Typeid == workflowTypeMap.BusinessObject)
                        {
                            isTypeMapped = true;
                            lock (cachedData.UserQueueList)
                            {
                                // Enum.Parse throws when the mapped WorkflowType is not a
                                // WorkflowTypeEnum name; the exception leaves this method after
                                // the finally, items not yet processed are not added, and the
                                // PeriodicRefresh run ends as failed.
                                cachedData.UserQueueList.Add(new UserQueue(objectRow.Instid, userId, rfcitem.Wi_Id, rfcitem, (WorkflowTypeEnum)Enum.Parse(typeof(WorkflowTypeEnum), workflowTypeMap.WorkflowType), objectRow.Typeid, extType, isMapped, workflowTypeMap.WorkflowMapId, rfcitem.Wi_Chckwi, sapUserName));
                            }
                            logger.Debug("GetAdditionalWorkflowInfo - type found (" + workflowTypeMap.BusinessObject + ") for item - " + rfcitem.Wi_Id);                            
                        }
                    }
                    if (!isTypeMapped)
                    {
                        lock (cachedData.UserQueueList)
                        {
                            cachedData.UserQueueList.Add(new UserQueue("NA", userId, rfcitem.Wi_Id, rfcitem, WorkflowTypeEnum.Other, type, extType, false, -1, rfcitem.Wi_Chckwi, sapUserName));
                        }
                        logger.Debug("GetAdditionalWorkflowInfo - no type found for item - " + rfcitem.Wi_Id);    
                    }
                }
            }
            finally
            {
                Connection.ReturnConnection(rfc.Connection);
            }
        }
        /// <summary>
        /// Fills cachedData.Users.tblUser with the registered users while holding the Users lock;
        /// it returns true on success and rethrows after logging on failure, so it never returns
        /// false.
        /// </summary>
        private static bool LoadUserData()
        {
            try
            {
                lock (cachedData.Users)
                {
                    BLayerCommon.UserProfileTableAdapters.tblUserTableAdapter adpUser = new BLayerCommon.UserProfileTableAdapters.tblUserTableAdapter();
                    adpUser.FillByRegisteredUsers(cachedData.Users.tblUser);
                } 
                return true;
            }
            catch (Exception ex)
            {
                logger.LogException(LogLevel.Fatal, "Error loading user data", ex);
                throw;
            }
        }

        /// <summary>
        /// Unlike the rest of the class, an instance method: returns the Typeid of the first object
        /// SAP_WAPI_GET_OBJECTS reports for the work item, or "NA" when no object comes back.
        /// </summary>
        public string GetUnknownBusType(string sapUserName, String workItemId)
        {
        	GetObjects.Get_Objects rfc = new GetObjects.Get_Objects();
            rfc.Connection = SAPSettings.MasterConnection;

            GetObjects.SWR_OBJ_2Table OBJECT_ITEMS = new GetObjects.SWR_OBJ_2Table();
            GetObjects.SWR_OBJECTTable OBJECT = new GetObjects.SWR_OBJECTTable();
            GetObjects.SWR_MSTRUCTable messageTable = new GetObjects.SWR_MSTRUCTable();
            GetObjects.SWR_MESSAGTable rtMessages = new GetObjects.SWR_MESSAGTable();
            int retCode;
            GetObjects.SWR_OBJECT leadingObject = null;
            GetObjects.SWR_OBJ_2 leadingObject2 = null;

            try
            {
                rfc.Sap_Wapi_Get_Objects("", sapUserName, workItemId, out leadingObject, out leadingObject2, out retCode, ref rtMessages, ref messageTable, ref OBJECT, ref OBJECT_ITEMS);
            }
            finally
            {
                Connection.ReturnConnection(rfc.Connection);
            }
         
			// The loop returns on its first row, so any later objects are ignored.
			foreach (GetObjects.SWR_OBJ_2 objectRow in OBJECT_ITEMS)
            {
                return objectRow.Typeid;
            }

            return "NA";
        }
    }

    
}
