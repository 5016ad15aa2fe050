/*
 * Represents one work item assigned to a user in the approval cache, together with its workflow
 * item record and the settings of its mapped workflow type, and provides static lookups over the
 * shared list CacheEngine.cachedData.UserQueueList. The per-user lookups can first call
 * CacheEngine.GetWorkQueue for that user, then filter the shared list by user, workflow type, work
 * item id or SAP user name. When the KnownWorkflowTypesOnly system setting is on, GetUsersQueue
 * and GetAllQueueItems, and the lookups built on them, keep only entries whose workflow type is
 * mapped. Decision, rejection-comment and excluded-action settings come from the workflow type map
 * row found by WorkflowMapId, where -1 means there is no row.
 */
using System;
using System.Collections.Generic;
using SAP_WAPI_CREATE_WORKLIST;
using Common.Utility;
using BLayerCommon;
using ExpressApproval.BLayer;

namespace BLayer
{
    public class UserQueue
    {
        private string itemIdValue;
        private string parentItemIdValue;
        private int userId;        
        private SWR_WIHDR workflowItem;
        private string workflowItemId;
        private WorkflowTypeEnum workflowType;
        private bool isNotified;
        private string objectType;
        private string workflowTypeDesc;
        private bool isMappedType;
        /// <summary>
        /// Key into WorkflowTypeMap; -1 means the entry has no map row, and the settings properties
        /// then return fixed defaults.
        /// </summary>
        private int workflowMapIdValue;
        private string sapUserName;

        //used. to mark the items for deletion when refreshed from backend and items are no longer needed and should be deleted from the cache.
        private bool flagForDeletion;

        #region constructors

        /// <summary>
        /// add new item to the approvers queue.
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="userId"></param>
        /// <param name="workflowItemId"></param>
        /// <param name="itemrecord"></param>
        public UserQueue(string itemId, int userId, string workflowItemId, SWR_WIHDR itemrecord, WorkflowTypeEnum workflowTypeValue, string objectTypeValue, string workflowTypeDescription, bool isMappedWorkflowType, int workflowMapId, string parentWorkflowItemId, string sapUser)
        {
            ItemId = itemId;
            UserId = userId;
            WorkflowItemId = workflowItemId;
            WorkflowItem = itemrecord;
            // Entries built while CacheEngineBase.Loaded is false start as notified, so only
            // entries added after the initial load are left pending notification; the ternary is
            // just the negation of Loaded.
            IsNotified = (!BLayerCommon.CacheEngineBase.Loaded) ? true : false;

            this.workflowType = workflowTypeValue;
            this.workflowTypeDesc = workflowTypeDescription;
            ObjectType = objectTypeValue;
            this.isMappedType = isMappedWorkflowType;
            WorkflowMapId = workflowMapId;
            ParentItemId = parentWorkflowItemId;
            SAPUserName = sapUser;
        }

        #endregion

        public WorkflowTypeEnum WorkflowType
        {
            get { return workflowType; }
            set { workflowType = value; }
        }

        public string WorkflowTypeDesc
        {
            get { return this.workflowTypeDesc; }
        }


        public int UserId
        {
            get { return this.userId; }
            set { this.userId = value; }
        }

        public string ItemId
        {
            get { return this.itemIdValue; }
            set { this.itemIdValue = value; }
        }

        public string SAPUserName
        {
            get { return this.sapUserName; }
            set { this.sapUserName = value; }
        }

        public string ParentItemId
        {
            get { return this.parentItemIdValue; }
            set { this.parentItemIdValue = value; }
        }

        public int WorkflowMapId
        {
            get { return workflowMapIdValue; }
            set { this.workflowMapIdValue = value; }
        }

        /// <summary>
        /// if true - the user is already notified, if false send notification and change status.
        /// </summary>
        public bool IsNotified
        {
            get { return this.isNotified; }
            set { this.isNotified = value; }
        }

        public string WorkflowItemId
        {
            get { return this.workflowItemId; }
            set { this.workflowItemId = value; }
        }

        public bool IsMappedWorkflowType
        {
            get { return this.isMappedType; }
            set { this.isMappedType = value; }
        }

        /// <summary>
        /// Converted from the stored id on every read by SAPHelper.RemoveConversionExit; lookups
        /// compare against WorkflowItemId, the raw value.
        /// </summary>
        public string WorkflowItemIdDisplay
        {
            get { return SAPHelper.RemoveConversionExit(this.workflowItemId); }
        }


        //in miccellaneous objects we are keeping sometimes Workflow item itself.
        public SWR_WIHDR WorkflowItem
        {
            get { return this.workflowItem; }
            set { this.workflowItem = value; }
        }


        public bool FlagForDeletion
        {
            get { return this.flagForDeletion; }
            set { this.flagForDeletion = value; }
        }

        public string ObjectType
        {
            get { return this.objectType; }
            set { this.objectType = value; }
        }

        /// <summary>
        /// Looked up again on every read with no caching, so each settings property below may call
        /// WorkflowTypeMap.GetById more than once.
        /// </summary>
        private WorkflowDS.tblWorkflowTypeMapRow WorkflowTypeMapRecord
        {
            get { return WorkflowTypeMap.GetById(WorkflowMapId); }
        }

        public bool UseWorkflowDecisions
        {
            get { 
                 // An entry without a map row always uses workflow decisions.
                 if (WorkflowMapId == -1)
                 {
                     return true;
                 }
                 else 
                 {
                     // A null UseWorkflowDecisions column counts as true, so only an explicit
                     // false turns decisions off.
                     return (WorkflowTypeMapRecord.IsUseWorkflowDecisionsNull() || WorkflowTypeMapRecord.UseWorkflowDecisions); 
                 }
            }
        }

        public bool RejectionCommentsRequired
        {
            get { 
                if (WorkflowMapId == -1)
                {
                    return true;
                }
                else 
                {
                    // Without a map row comments are required, but with a row a null column counts
                    // as not required, so only an explicit true requires them.
                    return (!WorkflowTypeMapRecord.IsRejectCommentsReqNull() && WorkflowTypeMapRecord.RejectCommentsReq); 
                }
            }
        }

        public List<string> ExcludeActionList
        {
            get
            {
                // A new list is built on each read, so callers can change it without affecting the
                // map row.
                List<string> list = new List<string>();
                // Entries without a map row exclude no actions.
                if (WorkflowMapId == -1)       
                {
                    return list;
                }
                
                if (!WorkflowTypeMapRecord.IsExcludeListNull())
                {                    
                    // The column holds action names separated by '|', so "A|B" yields ["A", "B"];
                    // Split keeps empty pieces, so an empty string yields one empty entry and
                    // "A||B" yields an empty middle entry.
                    String[] sactions = WorkflowTypeMapRecord.ExcludeList.Split('|');
                    foreach (String s in sactions)
                    {
                        list.Add(s);
                    }
                }
                return list;
            }
        }         

        #region static queue methods

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        ///find all items that are in single users queue.
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="reloadUsersQueue"></param>
        /// <returns></returns>
        public static List<UserQueue> GetUsersQueue(int userId, bool reloadUsersQueue)
        {
            // When reloadUsersQueue is true, CacheEngine.GetWorkQueue is called for this user
            // before the shared list is read; when false, the list is read as it stands.
            if (reloadUsersQueue)
            {
                CacheEngine.GetWorkQueue(userId);
            }
            logger.Debug(CacheEngine.cachedData.UserQueueList.Count + " work items overall in the everyones queue");
            List<UserQueue> userQueue = new List<UserQueue>();
            // With KnownWorkflowTypesOnly on, the user's entries of unmapped workflow types are
            // left out as well.
            if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.KnownWorkflowTypesOnly))
            {
                // FindAll returns a new list, so changing the result leaves the cache list alone,
                // though its elements are the cached objects themselves.
                userQueue = CacheEngine.cachedData.UserQueueList.FindAll(
                    delegate(UserQueue queue)
                    {
                        return (queue.UserId == userId && (queue.IsMappedWorkflowType));
                    }
                  );
            }
            else
            {
                userQueue = CacheEngine.cachedData.UserQueueList.FindAll(
                    delegate(UserQueue queue)
                    {
                        return (queue.UserId == userId);
                    }
                  );
            }
            logger.Debug("Found " + userQueue.Count + " items in users queue. UserId= " + userId);
            return userQueue;
        }

        /// <summary>
        /// Find items of the single user that are of type miscelaneous object type 
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="reloadUsersQueue"></param>
        /// <param name="workflowType"></param>
        /// <returns></returns>
        public static List<UserQueue> GetUsersQueueByType(int userId, bool reloadUsersQueue, WorkflowTypeEnum workflowType)
        {
            if (reloadUsersQueue)
            {
                CacheEngine.GetWorkQueue(userId);
            }
            logger.Debug(CacheEngine.cachedData.UserQueueList.Count + " work items overall in the everyones queue");
            // Unlike GetUsersQueue, this does not apply KnownWorkflowTypesOnly; it narrows by
            // workflow type first, then by user.
            List<UserQueue> userQueue = GetByWorkflowType(workflowType).FindAll(
                 delegate(UserQueue queue)
                 {
                     return (queue.UserId == userId);
                 }
               );


            logger.Debug("Found " + userQueue.Count + " items in users queue. UserId= " + userId );
            return userQueue;
        }

        /// <summary>
        /// Find all items in the queue. Usually used for Admin.
        /// </summary>
        /// <returns></returns>
        public static List<UserQueue> GetAllQueueItems()
        {
            logger.Debug(CacheEngine.cachedData.UserQueueList.Count + " work items overall in the everyones queue");
            List<UserQueue> userQueue;
            if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.KnownWorkflowTypesOnly))
            {
                userQueue = CacheEngine.cachedData.UserQueueList.FindAll(
                    delegate(UserQueue queuelist)
                    {
                        return queuelist.IsMappedWorkflowType;
                    }
                  );
            }
            else
            {
                // With the setting off, the shared cache list itself is returned rather than a
                // copy, so adding to or removing from the result changes the cache.
                userQueue = CacheEngine.cachedData.UserQueueList;
            }
            logger.Debug( "Found " + userQueue.Count +  " items in all users queues.");
            return userQueue;
        }


        /// <summary>
        /// Find all items in the queue by workflow type. Usually used for Admin.
        /// </summary>
        /// <param name="workflowType"></param>
        /// <returns></returns>
        public static List<UserQueue> GetAllQueueItemsByWorkflowType(WorkflowTypeEnum workflowType)
        {
            logger.Debug(CacheEngine.cachedData.UserQueueList.Count + " work items overall in the everyones queue");
            List<UserQueue> userQueue = GetByWorkflowType(workflowType);
            logger.Debug("Found " + userQueue.Count + " items in all users queues.");
            return userQueue;
        }

        /// <summary>
        /// Matches on WorkflowType alone, for every user, regardless of the KnownWorkflowTypesOnly
        /// setting.
        /// </summary>
        private static List<UserQueue> GetByWorkflowType(WorkflowTypeEnum workflowType)
        {
            logger.Debug(CacheEngine.cachedData.UserQueueList.Count + " work items overall in the everyones queue");
            List<UserQueue> userQueue = CacheEngine.cachedData.UserQueueList.FindAll(
                      delegate(UserQueue queue)
                      {
                          return (queue.WorkflowType == workflowType);
                      }
                    );
            logger.Debug("Found " + userQueue.Count + " that were items in all queue of workflow type - " + workflowType);
            return userQueue;
        }

        /// <summary>
        /// find queue entry
        /// </summary>
        /// <param name="workflowItemId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static UserQueue GetByWorkItem(string workflowItemId, int userId)
        {
            // Searches through GetUsersQueue without a reload, so an unmapped item is not found
            // while KnownWorkflowTypesOnly is on; returns null when nothing matches, and the first
            // match if the item appears twice for the user.
            return GetUsersQueue(userId, false).Find(
                delegate(UserQueue queue)
                {
                    return (queue.WorkflowItemId == workflowItemId);
                }
                );
        }

        public static Boolean IsWorkItemAssignedToSAPUser(string workflowItemId, string sapUserName)
        {
            // Checks every user's entries regardless of KnownWorkflowTypesOnly and needs both the
            // SAP user name and the work item id to match.
            return CacheEngine.cachedData.UserQueueList.FindAll(
                    delegate(UserQueue queue)
                    {
                        return (queue.SAPUserName == sapUserName)
                            && (queue.WorkflowItemId == workflowItemId);
                    }
                    ).Count > 0;

        }

        /// <summary>
        /// Remove workflow item from the user's queue
        /// </summary>
        /// <param name="workflowItemId"></param>
        /// <param name="userId"></param>
        public static void RemoveWorkItem(string workflowItemId, int userId)
        {
            try
            {
                // The lookup runs outside the lock; only the removal itself holds the lock on the
                // list instance.
                UserQueue queueItem = UserQueue.GetByWorkItem(workflowItemId, userId);
                if (queueItem != null)
                {
                    lock (CacheEngine.cachedData.UserQueueList)
                    {
                        // The object found for this user is removed by reference, so other users
                        // queued for the same work item keep their entries.
                        CacheEngine.cachedData.UserQueueList.Remove(queueItem);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so callers get no signal that nothing was
                // removed.
                logger.LogException(NLog.LogLevel.Error, ex.Message, ex);
            }
        }



        /// <summary>
        /// Tests if specified workflow item is in user's queue 
        /// </summary>
        /// <param name="workflowItemId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static bool IsWorkflowItemInQueue(string workflowItemId, int userId, bool reloadUsersQueue)
        {            
            if (reloadUsersQueue)
            {
                CacheEngine.GetWorkQueue(userId);
            }
            // True when the user's filtered queue holds the item, under the same
            // KnownWorkflowTypesOnly rule as GetByWorkItem.
            return ( GetByWorkItem(workflowItemId, userId) != null);
        }


        #endregion


        /// <summary>
        /// Find all queue entries of the specified workflow item.
        /// </summary>
        /// <param name="workflowItemId"></param>
        /// <returns></returns>
        public static List<UserQueue> GetWorkflowItemAssignedToList(string workflowItemId)
        {
            // Built on GetAllQueueItems, so KnownWorkflowTypesOnly applies; yields one entry for
            // each user the item is queued for, so an item queued for users 3 and 7 gives two
            // entries.
            return GetAllQueueItems().FindAll(
                    delegate(UserQueue queue)
                    {
                        return (queue.workflowItemId == workflowItemId);
                    }
                  );
        }
    }
}
