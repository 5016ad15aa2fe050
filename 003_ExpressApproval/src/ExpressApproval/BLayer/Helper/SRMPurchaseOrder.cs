/*
 * Wraps one SAP SRM purchase order whose details come from a single BAPI_POEC_GETDETAIL RFC call
 * made in the constructor. The data properties and lookups read their tables and structures from
 * that cached function result rather than calling SAP again, so the data is a snapshot taken at
 * LastTimeUpdated. Rows are matched to their owner by PARENT_GUID, and most lookups drop rows
 * flagged as deleted with DEL_IND "X". ActionPurchaseOrder first checks an SAP lock on the order
 * header. It then passes the approval action to ActionWorkflow or ActionDecision, chosen by the
 * configured SRM major version.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SAP.Middleware.Connector;
using System.Diagnostics;
using Common.Utility;
using BLayerCommon;
using System.Web;

namespace ExpressApproval.BLayer.Helper
{
    public class SRMPurchaseOrder : SRMHelperBase
    {

        public enum ActionType
        {
            Approve,
            Reject,
            SendBackToCreator
        }

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private string purchaseOrderNumber;
        private IRfcFunction PODetails;
        private DateTime lastTimeUpdated;
        private string workflowItemId;

        /// <summary>
        /// The order matters: LoadPurchaseOrderDetails must fill PODetails before GetChanges runs,
        /// because Header reads from PODetails and would throw a NullReferenceException while it is
        /// still null.
        /// </summary>
        public SRMPurchaseOrder(string workflowItemId, string poNumber)
        {
            this.WorkflowItemId = workflowItemId;
            this.PurchaseOrderNumber = poNumber;
            this.LoadPurchaseOrderDetails(poNumber);

            // Change documents for the BBP_PRODOC object are loaded only when the GetCDPosInfo
            // setting is on, and they are keyed by the header's BUSINESSPROCESS value rather than
            // by the poNumber argument.
            if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.GetCDPosInfo))
            {
                GetChanges("BBP_PRODOC", Header.GetString("BUSINESSPROCESS"));
            }

        }

        /// <summary>
        /// The purchase order number goes in as BUSINESSPROCESS with an empty document number, and
        /// the "X" flags ask SAP to include texts and account assignment, so LongText and
        /// AccountAssignment have rows to return. If Invoke throws, LastTimeUpdated keeps its old
        /// value.
        /// </summary>
        private void LoadPurchaseOrderDetails(string poNumber)
        {

            logger.Debug("Start - get purchase order details - " + poNumber);
            this.PODetails = SAPSettings.GetRfcDestination.Repository.CreateFunction("BAPI_POEC_GETDETAIL");
            this.PODetails.SetValue("BUSINESSPROCESS", poNumber);
            this.PODetails.SetValue("I_DOC_NUMBER", string.Empty);
            this.PODetails.SetValue("I_WITH_TEXT", "X");
            this.PODetails.SetValue("I_WITH_ACCOUNT_ASSIGNMENT", "X");
            this.PODetails.Invoke(SAPSettings.GetRfcDestination);
            this.LastTimeUpdated = DateTime.Now;
            logger.Debug("End - get purchase order details - " + poNumber);

        }

        public string WorkflowItemId
        {
            get { return workflowItemId; }
            set { workflowItemId = value; }
        }

        public string PurchaseOrderNumber
        {
            get { return this.purchaseOrderNumber; }
            set { this.purchaseOrderNumber = value; }
        }

        public DateTime LastTimeUpdated
        {
            get { return lastTimeUpdated; }
            set { lastTimeUpdated = value; }
        }

        /// <summary>
        /// Each access wraps the E_PO_HEADER structure in a new CommonRfcStructure, so loops that
        /// read Header per row create one wrapper per iteration.
        /// </summary>
        public CommonRfcStructure Header
        {
            get { return new CommonRfcStructure(this.PODetails.GetStructure("E_PO_HEADER")); }
        }

        /// <summary>
        /// Holds the vendor lazily, but a null lookup result is not stored, so Vendor repeats the
        /// partner scan on every access when the order has no vendor.
        /// </summary>
        private CommonRfcStructure _Vendor = null;
        public CommonRfcStructure Vendor
        {
            get
            {
                if (_Vendor == null) _Vendor = GetVendor;
                return _Vendor;
            }
        }

        private IRfcTable AccountAssignment
        {
            get { return this.PODetails.GetTable("E_PO_ACCASS"); }
        }

        private IRfcTable OrgData
        {
            get { return this.PODetails.GetTable("E_PO_ORGDATA"); }
        }

        private IRfcTable BusinessPartner
        {
            get { return this.PODetails.GetTable("E_PO_PARTNER"); }
        }

        /// <summary>
        /// Rebuilt from E_PO_LIMIT on every access, in table order, and still includes deleted
        /// rows.
        /// </summary>
        public List<CommonRfcStructure> Limit
        {
            get
            {
                List<CommonRfcStructure> response = new List<CommonRfcStructure>();
                IRfcTable objs = this.PODetails.GetTable("E_PO_LIMIT");
                foreach (IRfcStructure obj in objs)
                {
                    response.Add(new CommonRfcStructure(obj));
                }
                return response;
            }
        }

        private IRfcTable Attachments
        {
            get { return this.PODetails.GetTable("E_PO_ATTACH"); }
        }

        private IRfcTable LongText
        {
            get { return this.PODetails.GetTable("E_PO_TEXT"); }
        }

        /// <summary>
        /// Method returns the purchase order line items with the line items that have been marked as deleted.
        /// This method sorts the purchase order line items.
        /// </summary>
        public List<CommonRfcStructure> Items
        {
            // The sort uses string CompareTo on ITEM_NUMBER, so it orders values as text: "10"
            // sorts before "2" unless SAP pads the numbers to equal width. The list is rebuilt and
            // re-sorted on each access, including inside GrandTotal, GetItem and
            // GetItemParentGuid.
            get
            {

                List<CommonRfcStructure> response = new List<CommonRfcStructure>();
                IRfcTable objs = PODetails.GetTable("E_PO_ITEMS");
                foreach (IRfcStructure obj in objs)
                {
                    response.Add(new CommonRfcStructure(obj));
                }
                response.Sort(delegate(CommonRfcStructure a, CommonRfcStructure b)
                    {
                        return a.GetString("ITEM_NUMBER").CompareTo(b.GetString("ITEM_NUMBER"));
                    });
                return response;

            }
        }

        /// <summary>
        /// Adds VALUE for every item that is not deleted, plus the LIMIT amount of each non-deleted
        /// limit whose EXP_VALUE is positive; EXP_VALUE only acts as a gate and is never added.
        /// Example: items of 100 and 50 (the 50 deleted) and one limit with LIMIT 200 and EXP_VALUE
        /// 30 give 100 + 200 = 300.
        /// </summary>
        public Decimal GrandTotal
        {
            get
            {
                Decimal grandTotal = 0;

                foreach (CommonRfcStructure item in this.Items)
                {
                    if (item.GetString("DEL_IND") != "X")
                    {
                        grandTotal += item.GetDecimal("VALUE");
                    }
                }

                foreach (CommonRfcStructure limit in this.Limit)
                {
                    if (limit.GetString("DEL_IND") != "X")
                    {
                        if (limit.GetDecimal("EXP_VALUE") > 0)
                        {
                            grandTotal += limit.GetDecimal("LIMIT");
                        }
                    }
                }

                return grandTotal;
            }
        }

        /// <summary>
        /// Matches on ITEM_NUMBER, unlike GetItem, which matches ITEM_GUID. Deleted items can also
        /// match, because Items keeps them. The method throws instead of returning null when no
        /// item matches.
        /// </summary>
        public string GetItemParentGuid(string itemId)
        {
            foreach (CommonRfcStructure item in Items)
            {
                if (item.GetString("ITEM_NUMBER") == itemId)
                {
                    return item.GetString("Guid");
                }
            }
            throw new Exception("Did not find item in list - " + itemId);
        }

        /// <summary>
        /// Returns an empty list, not null, when the parent has no attachments that are not
        /// deleted; HasAttachment depends on that count.
        /// </summary>
        public List<CommonRfcStructure> GetAttachments(String parentGuid)
        {
            List<CommonRfcStructure> response = new List<CommonRfcStructure>();
            foreach (IRfcStructure att in this.Attachments)
            {
                if (att.GetString("PARENT_GUID") == parentGuid && att.GetString("DEL_IND") != "X")
                {
                    response.Add(new CommonRfcStructure(att));
                }
            }
            return response;
        }

        /// <summary>
        /// Returns the first non-deleted partner whose function equals the configured
        /// SRM_VendorCode, or null. The setting is read again for each partner row.
        /// </summary>
        private CommonRfcStructure GetVendor
        {
            get
            {
                foreach (IRfcStructure par in this.BusinessPartner)
                {
                    if (par.GetString("PARTNER_FCT") == SystemSetting.GetSetting(SystemSetting.SettingKey.SRM_VendorCode) &&
                        par.GetString("DEL_IND") != "X")
                    {
                        return new CommonRfcStructure(par);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Runs a fresh scan through GetVendor rather than using the cached Vendor value.
        /// </summary>
        public Boolean HasVendorRecord
        {
            get { return GetVendor != null; }
        }

        public Boolean HasAttachment(string parentGuid)
        {
            return (GetAttachments(parentGuid).Count > 0);
        }

        /// <summary>
        /// Takes the first org-data row that belongs to the header's BUSINESSPROCESS, without a
        /// DEL_IND check, and returns an empty string when no row matches. PurchGroup below uses
        /// the same matching.
        /// </summary>
        public string PurchOrg
        {
            get
            {
                foreach (IRfcStructure data in OrgData)
                {
                    if (data.GetString("PARENT_GUID") == this.Header.GetString("BUSINESSPROCESS"))
                    {
                        return data.GetString("PROC_ORG_ID");
                    }
                }
                return string.Empty;
            }
        }

        public string PurchGroup
        {
            get
            {
                foreach (IRfcStructure data in OrgData)
                {
                    if (data.GetString("PARENT_GUID") == this.Header.GetString("BUSINESSPROCESS"))
                    {
                        return data.GetString("PROC_GROUP_ID");
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Unlike GetAttachments, this does not filter on DEL_IND, so account assignments flagged
        /// as deleted are returned too.
        /// </summary>
        public List<CommonRfcStructure> GetAccountAssignment(string parentGuid)
        {
            List<CommonRfcStructure> response = new List<CommonRfcStructure>();
            foreach (IRfcStructure att in this.AccountAssignment)
            {
                if (att.GetString("PARENT_GUID") == parentGuid)
                {
                    response.Add(new CommonRfcStructure(att));
                }
            }
            return response;

        }

        /// <summary>
        /// Returns the first limit for the parent with a non-zero EXP_VALUE, so a negative value is
        /// accepted here even though GrandTotal counts only positive ones. The method throws when
        /// no such limit exists.
        /// </summary>
        public CommonRfcStructure GetLimit(string parentGuid)
        {
            foreach (CommonRfcStructure limit in Limit)
            {
                if (limit.GetString("PARENT_GUID") == parentGuid)
                {
                    if (limit.GetDecimal("EXP_VALUE") != 0)
                    {
                        return limit;
                    }
                }
            }
            throw new Exception("Cannot find limit record");
        }

        public CommonRfcStructure GetItem(String itemId)
        {
            foreach (CommonRfcStructure item in Items)
            {
                if (item.GetString("ITEM_GUID") == itemId)
                {
                    return item;
                }
            }
            throw new Exception("Item not found.");
        }

        /// <summary>
        /// Joins every NOTM text line for the guid, each followed by "\n"; for example, lines "a"
        /// and "b" give "a\nb\n", and no lines give an empty string.
        /// </summary>
        public string ApprovalNotes(string guid)
        {
            string response = string.Empty;
            foreach (IRfcStructure text in LongText)
            {
                if (text.GetString("PARENT_GUID") == guid && text.GetString("TEXT_ID") == "NOTM")
                {
                    response += text.GetString("TEXT_LINE") + "\n";
                }
            }
            return response;
        }

        /// <summary>
        /// Works the same way as ApprovalNotes but collects lines with the NOTE text id.
        /// </summary>
        public string InternalNotes(string guid)
        {
            string response = string.Empty;
            foreach (IRfcStructure text in LongText)
            {
                if (text.GetString("PARENT_GUID") == guid && text.GetString("TEXT_ID") == "NOTE")
                {
                    response += text.GetString("TEXT_LINE") + "\n";
                }
            }
            return response;
        }


        /// <summary>
        /// The out parameters are assigned before any early return, so a locked order returns false
        /// with notFound set to false and one error message in response. The lock is checked on
        /// CRMD_ORDERADM_H with a key made from the SAP client followed by the header's
        /// BUSINESSPROCESS.
        /// </summary>
        public bool ActionPurchaseOrder(string workItemId, String objKey, SRMHelperBase.ActionType actionType, out List<ValidationMsg> response, string username, string pwd, UserProfile.tblUserRow userDetails, SAPSettings.AuthMethod approveMethod,HttpRequest request, CacheEngineBase.Channel channel, String comments, out bool notFound, int userIdQueueWhoIsApproving)
        {
            response = new List<ValidationMsg>();
            Log log = new Log();

            SAPObjectCheck check = new SAPObjectCheck();
            notFound = false;

            string lockedBy;
            if (check.IsItemLocked("CRMD_ORDERADM_H", SAPSettings.Client + this.Header.GetString("BUSINESSPROCESS"),out lockedBy))
            {
                string seemsToBeLockedByName = lockedBy;
                // Shows the lock holder as "Name (id)" when the USER lookup has a description, and
                // otherwise as the raw id.
                if (LookupCache.GetLookupDesc("USER", lockedBy).Length > 0) seemsToBeLockedByName = LookupCache.GetLookupDesc("USER", lockedBy) + " (" + lockedBy + ")";

                response.Add(new ValidationMsg("Action Purchase Order", EventLogEntryType.Error, "This purchase order is currently locked by " + seemsToBeLockedByName));


                return false;
            }

            // Versions below 7 use the ActionWorkflow path and versions 7 and above use
            // ActionDecision. Both calls receive the stored workflowItemId and PurchaseOrderNumber
            // fields.
            if (SystemSetting.GetSetting(SystemSetting.SettingKeyInt.SRMMajorVersion) < 7)
            {
                return this.ActionWorkflow(
                    this.PurchaseOrderNumber,
                    this.workflowItemId,
                    objKey,
                    actionType,
                    out response,
                    username,
                    pwd,
                    userDetails,
                    approveMethod,
                    request,
                    channel,
                    comments,
                    out notFound,
                    userIdQueueWhoIsApproving);
            }
            else if (SystemSetting.GetSetting(SystemSetting.SettingKeyInt.SRMMajorVersion) >= 7)
            {
                return this.ActionDecision(
                    this.PurchaseOrderNumber,
                    this.workflowItemId,
                    objKey,
                    actionType,
                    out response,
                    username,
                    pwd,
                    userDetails,
                    approveMethod,
                    request,
                    channel,
                    comments,
                    out notFound,
                    userIdQueueWhoIsApproving);
            }


            throw new Exception("Unknown SRMWorkflowActionMethod setting");
        }
    }
}
