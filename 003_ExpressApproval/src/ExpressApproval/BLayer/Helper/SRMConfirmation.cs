/*
 * Wraps one SRM confirmation fetched from SAP and exposes its header, items, partners, org data,
 * attachments and notes for the approval screens, then routes an approve or reject request to the
 * workflow call that matches the configured SRM version. The constructor runs
 * BAPI_CONFEC_GETDETAIL once and keeps the invoked function object. Every later property reads
 * that function's export structures and tables, so the data is a snapshot taken at load time.
 * Lookups filter those tables by PARENT_GUID, tying rows either to the header business process
 * guid or to an item guid. The actual approval or rejection is delegated to ActionWorkflow or
 * ActionDecision in SRMHelperBase.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SAP.Middleware.Connector;
using BLayerCommon;
using System.Diagnostics;
using Common.Utility;
using System.Web;
using BLayer;

namespace ExpressApproval.BLayer.Helper
{
    public class SRMConfirmation : SRMHelperBase
    {
        #region Constructors

        public SRMConfirmation(string workflowItemId, string guid) 
        {
            this.WorkflowItemId = workflowItemId;
            // Must run before GetChanges, because HeaderBusinessProcess reads E_CONF_HEADER from
            // the function this call fills in.
            this.LoadConfirmationDetails(guid);
            // Change history for "BBP_PRODOC", keyed by the header business process guid, is
            // fetched only when the GetCDPosInfo setting is on.
            if (global::BLayerCommon.SystemSetting.GetSetting(global::BLayerCommon.SystemSetting.SettingKeyBoolean.GetCDPosInfo))
            {
                GetChanges("BBP_PRODOC", this.HeaderBusinessProcess);
            }
        }

        #endregion
        
        #region Scalar Properties

        #region Fields

        static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Holds the invoked BAPI_CONFEC_GETDETAIL function; it is null until
        /// LoadConfirmationDetails runs, and every header, item and table property reads from it.
        /// </summary>
        IRfcFunction ConfirmationDetails;

        #endregion

        #region Properties

        /// <summary>
        /// Set to local time each time the details are loaded.
        /// </summary>
        private DateTime lastTimeUpdated;
        public DateTime LastTimeUpdated
        {
            get { return lastTimeUpdated; }
            set { lastTimeUpdated = value; }
        }

        private string workflowItemId;
        public string WorkflowItemId
        {
            get { return workflowItemId; }
            set { workflowItemId = value; }
        }

        /// <summary>
        /// Read again from the header structure on every access.
        /// </summary>
        public string ConfirmationNo
        {
            get { return (Header.GetString("DOC_NUMBER")); }
        }

        /// <summary>
        /// The header business process guid, used as the key for the change lookup, for org data
        /// rows and for the version 7 decision call.
        /// </summary>
        public string HeaderBusinessProcess
        {
            get { return (Header.GetString("BUSINESSPROCESS")); }
        }

        #endregion

        #endregion

        #region Structure Properties

        #region Fields

        /// <summary>
        /// Backing cache for Vendor. It stays null while no matching partner exists, so a missing
        /// vendor is searched for again on every access.
        /// </summary>
        CommonRfcStructure _Vendor;

        #endregion

        #region Properties

        public CommonRfcStructure Header
        {
            // Wraps E_CONF_HEADER in a new CommonRfcStructure on each get.
            get { return new CommonRfcStructure(ConfirmationDetails.GetStructure("E_CONF_HEADER")); }
        } 

        public CommonRfcStructure Vendor
        {
            get
            {
                if (_Vendor == null)
                {
                    _Vendor = GetVendor;
                }
                return _Vendor;
            }
        }


        #endregion

        #endregion

        #region Table Properties

        #region Fields

        /// <summary>
        /// Each accessor returns the export table straight from the loaded function; nothing is
        /// copied or cached here.
        /// </summary>
        IRfcTable AccountAssignment { get { return ConfirmationDetails.GetTable("E_CONF_ACCASS"); } }
        IRfcTable OrgData { get { return ConfirmationDetails.GetTable("E_CONF_ORGDATA"); } }
        IRfcTable BusinessPartner { get { return ConfirmationDetails.GetTable("E_CONF_PARTNER"); } }
        IRfcTable Attachments { get { return ConfirmationDetails.GetTable("E_CONF_ATTACH"); } }
        IRfcTable LongText { get { return ConfirmationDetails.GetTable("E_CONF_TEXT"); } }

        #endregion

        #region Properties

        /// <summary>
        /// Sorted by item_number
        /// </summary>
        public List<CommonRfcStructure> Items
        {
            // Rebuilds and re-sorts the list from E_CONF_ITEMS on every get, so callers that loop
            // over Items repeatedly pay for a fresh copy and sort each time.
            get 
            {
                List<CommonRfcStructure> items = new List<CommonRfcStructure>();
                IRfcTable itemTbl = ConfirmationDetails.GetTable("E_CONF_ITEMS");
                foreach (IRfcStructure item in itemTbl)
                {
                    items.Add(new CommonRfcStructure(item));
                }

                //sort
                items.Sort
                (
                    delegate(CommonRfcStructure a, CommonRfcStructure b)
                    {
                        // This is a string comparison, not a numeric one: "10" sorts before "9"
                        // unless the item numbers are zero padded to equal length.
                        return a.GetString("ITEM_NUMBER").CompareTo(b.GetString("ITEM_NUMBER"));
                    }
                );
                return items;
            }
        }

        #endregion

        #endregion

        #region Functions

        /// <summary>
        /// Returns every account assignment row whose PARENT_GUID equals the given guid, in table
        /// order; an unmatched guid gives an empty list.
        /// </summary>
        public List<CommonRfcStructure> GetAccountAssignment(string parentGuid)
        {
            List<CommonRfcStructure> assigns = new List<CommonRfcStructure>();
            foreach (IRfcStructure item in this.AccountAssignment)
            {
                if (item.GetString("PARENT_GUID") == parentGuid)
                {
                    assigns.Add(new CommonRfcStructure(item));
                }
            }
            return assigns;
        }

        /// <summary>
        /// Matches on ITEM_NUMBER and returns the item's "Guid" field from the first match in the
        /// sorted list; throws when no item has that number.
        /// </summary>
        public string GetItemParentGuid(string itemId)
        {
            foreach (CommonRfcStructure item in this.Items)
            {
                if (item.GetString("ITEM_NUMBER") == itemId)
                {
                    return item.GetString("Guid");
                }
            }
            throw new Exception("Did not find item in list - " + itemId);
        }

        /// <summary>
        /// Same filter as GetAccountAssignment, applied to the E_CONF_ATTACH table.
        /// </summary>
        public List<CommonRfcStructure> GetAttachments(string parentGuid)
        {
            List<CommonRfcStructure> assigns = new List<CommonRfcStructure>();
            foreach (IRfcStructure item in this.Attachments)
            {
                if (item.GetString("PARENT_GUID") == parentGuid)
                {
                    assigns.Add(new CommonRfcStructure(item));
                }
            }
            return assigns;

        }

        /// <summary>
        /// Returns the first partner row whose PARTNER_FCT equals the SRM_VendorCode setting and
        /// whose DEL_IND is not "X", so partners flagged as deleted are skipped; returns null if
        /// none qualifies.
        /// </summary>
        CommonRfcStructure GetVendor
        {
            get
            {
                foreach (IRfcStructure item in this.BusinessPartner)
                {
                    if (item.GetString("PARTNER_FCT") == SystemSetting.GetSetting(SystemSetting.SettingKey.SRM_VendorCode) &&
                        item.GetString("DEL_IND") != "X")
                    {
                        return new CommonRfcStructure(item);
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Runs the partner search directly rather than going through the Vendor cache.
        /// </summary>
        public bool HasVendorRecord
        {
            get
            {
                return this.GetVendor != null;
            }
        }

        /// <summary>
        /// Builds the full attachment list only to count it.
        /// </summary>
        public bool HasAttachment(string parentGuid)
        {
            return this.GetAttachments(parentGuid).Count > 0;
        }

        /// <summary>
        /// Takes PROC_ORG_ID from the first org data row attached to the header business process;
        /// returns an empty string when no row matches.
        /// </summary>
        public string PurchOrg
        {
            get
            {
                foreach (IRfcStructure item in this.OrgData)
                {
                    if (item.GetString("PARENT_GUID") == this.HeaderBusinessProcess)
                    {
                        return item.GetString("PROC_ORG_ID");
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Same header-level lookup as PurchOrg, but returns PROC_GROUP_ID.
        /// </summary>
        public string PurchGroup
        {
            get
            {
                foreach (IRfcStructure item in this.OrgData)
                {
                    if (item.GetString("PARENT_GUID") == this.HeaderBusinessProcess)
                    {
                        return item.GetString("PROC_GROUP_ID");
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Unlike GetItemParentGuid, this matches on ITEM_GUID, so the argument is an item guid,
        /// not an item number; throws when nothing matches.
        /// </summary>
        public CommonRfcStructure GetItem(string itemId)
        {
            foreach (CommonRfcStructure item in this.Items)
            {
                if (item.GetString("ITEM_GUID") == itemId)
                {
                    return item;
                }
            }
            throw new Exception("Item not found.");
        }

        /// <summary>
        /// Collects NOTM text lines for the given parent guid, each followed by "\n": lines "A" and
        /// "B" give "A\nB\n", and no matching lines give an empty string.
        /// </summary>
        public string ApprovalNotes(string guid)
        {
            string text = string.Empty;
            foreach (IRfcStructure item in this.LongText)
            {
                if (item.GetString("PARENT_GUID") == guid && item.GetString("TEXT_ID") == "NOTM")
                {
                    text += item.GetString("TEXT_LINE") + "\n";
                }
            }
            return text;
        }

        /// <summary>
        /// Same as ApprovalNotes, but for TEXT_ID "NOTE".
        /// </summary>
        public string InternalNotes(string guid)
        {
            string text = string.Empty;
            foreach (IRfcStructure item in this.LongText)
            {
                if (item.GetString("PARENT_GUID") == guid && item.GetString("TEXT_ID") == "NOTE")
                {
                    text += item.GetString("TEXT_LINE") + "\n";
                }
            }
            return text;
        }

        private void LoadConfirmationDetails(string guid) 
        {
            logger.Debug("Start - get confirmation details - " + guid);
            // Called once, from the constructor. It uses the shared destination from SAPSettings
            // rather than the approver's own logon, and it has no catch, so a failed invoke
            // propagates out of the constructor.
            ConfirmationDetails = SAPSettings.GetRfcDestination.Repository.CreateFunction("BAPI_CONFEC_GETDETAIL");
            ConfirmationDetails.SetValue("BUSINESSPROCESS", guid);
            ConfirmationDetails.SetValue("I_DOC_NUMBER", string.Empty);
            ConfirmationDetails.SetValue("I_ATTACH_WITH_DOC", "X");
            ConfirmationDetails.Invoke(SAPSettings.GetRfcDestination);
            this.LastTimeUpdated = DateTime.Now;
            logger.Debug("End - get confirmation details - " + guid);
        }

        /// <summary>
        /// Chooses the call by the SRMMajorVersion setting: below 7 the confirmation number goes to
        /// ActionWorkflow, while 7 and above the header business process guid goes to
        /// ActionDecision. Both receive the stored WorkflowItemId rather than the workItemId
        /// argument.
        /// </summary>
        public bool ActionConfirmation(string workItemId, string objKey, ActionType actionType,
                out List<ValidationMsg> response, string username, string pwd,
                UserProfile.tblUserRow userDetails,
                global::BLayerCommon.SAPSettings.AuthMethod approveMethod, HttpRequest request,
                global::BLayerCommon.CacheEngineBase.Channel channel, string comments, out bool notFound, int userIdQueueWhoIsApproving)
        {
            response = new List<ValidationMsg>();
            Log log = new Log();
            notFound = false;

            if (global::BLayerCommon.SystemSetting.GetSetting(global::BLayerCommon.SystemSetting.SettingKeyInt.SRMMajorVersion) < 7)
                return ActionWorkflow(this.ConfirmationNo, this.workflowItemId, objKey, actionType, out response, username, pwd, userDetails, approveMethod, request, channel, comments, out notFound, userIdQueueWhoIsApproving);
            else if (global::BLayerCommon.SystemSetting.GetSetting(global::BLayerCommon.SystemSetting.SettingKeyInt.SRMMajorVersion) >= 7)
                return ActionDecision(this.HeaderBusinessProcess, this.workflowItemId, objKey, actionType, out response, username, pwd, userDetails, approveMethod, request, channel, comments, out notFound, userIdQueueWhoIsApproving);
            throw new Exception("Unknown SRMWorkflowActionMethod setting");
        }

        #endregion
    }

}
