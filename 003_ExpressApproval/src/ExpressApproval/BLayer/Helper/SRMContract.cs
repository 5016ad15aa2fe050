/*
 * Loads one SAP SRM contract through BBP_PD_CTR_GETDETAIL and exposes its header, items, partners,
 * org data, attachments and long texts as views over that single stored call. The constructor must
 * load first, because every property reads the stored function's export parameters, and the
 * optional change read needs the loaded header GUID. ActionContract hands an approve, reject or
 * send-back decision to the base class's workflow or decision method, picked by the configured SRM
 * major version. Lookups rescan their table on each call and either throw or return null or an
 * empty value when nothing matches.
 */
using System;
using System.Collections.Generic;
using BLayerCommon;
using System.Diagnostics;
using Common.Utility;
using SAP.Middleware.Connector;
using NLog;

namespace ExpressApproval.BLayer.Helper
{
    /// <summary>
    /// SRM Helper to deal with actions against an SAP contract
    /// </summary>
    public class SRMContract : SRMHelperBase
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set through WorkflowItemId in the constructor; ActionContract passes this stored value
        /// to the base class as the work item.
        /// </summary>
        private string workflowItemId;
        /// <summary>
        /// Vendor cache, filled on the first Vendor read that finds a matching partner; while no
        /// partner matches it stays null and is searched again on the next read.
        /// </summary>
        private CommonRfcStructure _Vendor;

        public enum ActionType
        {
            /// <summary>
            /// Approve Contract
            /// </summary>
            Approve,

            /// <summary>
            /// Reject Contract
            /// </summary>
            Reject,

            /// <summary>
            /// Send contract back to the creator
            /// </summary>
            SendBackToCreator
        }

        /*
         * Constructors
         */
        public SRMContract(string workflowItemId, string guid)
        {
            // Order matters: the work item is stored, then the contract is loaded, and only after
            // the load can Header supply the GUID that GetChanges needs.
            WorkflowItemId = workflowItemId;        
            LoadContractDetails(guid);
            // Change records are read only when GetCDPosInfo is on, keyed by the GUID from the
            // loaded header rather than by the guid argument.
            if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.GetCDPosInfo))
                GetChanges("BBP_PRODOC", Header.GetString("GUID"));
        }

        /*
         * Loaders 
         */
        private void LoadContractDetails(string guid)
        {
            logger.Debug("Start - get contract details - " + guid);

            // The function object is kept in ContractDetails; after Invoke, its export parameters
            // are what every property reads.
            ContractDetails = SAPSettings.GetRfcDestination.Repository.CreateFunction("BBP_PD_CTR_GETDETAIL");
            ContractDetails.SetValue("I_GUID", guid);
            ContractDetails.SetValue("I_WITH_ITEMDATA", "X");
            ContractDetails.SetValue("I_ATTACH_WITH_DOC", "X");
            // The read-flag structure is sent only on SRM major versions above 4, so version 5 or
            // 7 requests all the listed tables while version 4 relies on the two flags above.
            if (SystemSetting.GetSetting(SystemSetting.SettingKeyInt.SRMMajorVersion) > 4)
            {
                // The structure is filled field by field and then assigned back to I_READ_FLAGS
                // with SetValue, so the flags travel with the call.
                IRfcStructure readFlags = ContractDetails.GetStructure("I_READ_FLAGS", true);
                readFlags.SetValue("HEADER_REL_TAB", "X");
                readFlags.SetValue("ITEM_TAB", "X");
                readFlags.SetValue("ACCOUNT_TAB", "X");
                readFlags.SetValue("PARTNER_TAB", "X");
                readFlags.SetValue("LONGTEXT_TAB", "X");
                readFlags.SetValue("LIMIT_TAB", "X");
                readFlags.SetValue("ORGDATA_TAB", "X");
                readFlags.SetValue("ACTVAL_TAB", "X");
                readFlags.SetValue("ACTVAL_SDLN_TAB", "X");
                readFlags.SetValue("ACC_ACTVAL_TAB", "X");
                readFlags.SetValue("ATTACH_TAB", "X");
                ContractDetails.SetValue("I_READ_FLAGS", readFlags);
            }

            // Runs the call against the configured destination; an exception thrown here leaves
            // the constructor and no contract object is returned.
            ContractDetails.Invoke(SAPSettings.GetRfcDestination);

            // Stamped with local time after the call returns, so it marks when the stored data was
            // read.
            LastTimeUpdated = System.DateTime.Now;

            logger.Debug("End - get purchase order details - " + guid);
        }

        /*
         * Action
         */
        public bool ActionContract(string workItemId, string objKey, SRMHelperBase.ActionType actionType, out List<ValidationMsg> response, 
            string username, string pwd, UserProfile.tblUserRow userDetails, SAPSettings.AuthMethod approveMethod, 
            System.Web.HttpRequest request, CacheEngineBase.Channel channel, string comments, out bool notFound, int userIdQueueWhoIsApproving)
        {
            // The out values are set first, although each returning branch passes them straight on
            // to a base method that assigns them again.
            response = new List<ValidationMsg>();
            Log log = new Log();
            notFound = false;
            if (SystemSetting.GetSetting(SystemSetting.SettingKeyInt.SRMMajorVersion) < 7)//release 6 and before
            {            
                // Below 7 the contract number (the header OBJECT_ID) is passed, from 7 on the
                // header GUID, as for the cart. The final else cannot be reached, since the two
                // conditions cover every int.
                return ActionWorkflow(ContractNumber, workflowItemId, objKey, actionType, out response, username, pwd, userDetails, approveMethod, request, channel, comments, out notFound, userIdQueueWhoIsApproving);
            }
            else if (SystemSetting.GetSetting(SystemSetting.SettingKeyInt.SRMMajorVersion) >= 7)//release 7 and above
            {
                return ActionDecision(Header.GetString("GUID"), workflowItemId, objKey, actionType, out response, username, pwd, userDetails, approveMethod, request, channel, comments, out notFound, userIdQueueWhoIsApproving);
            }
            else
            {
                throw new Exception("Unknown SRMWorkflowActionMethod setting");
            }
        }

        /*
         * Properties
         */
        public string WorkflowItemId
        {
            get { return workflowItemId; }
            set { workflowItemId = value; }
        }

        private IRfcFunction ContractDetails { get; set; }

        public string ContractNumber
        {
            get
            {
                // Read from the stored header on every access, so it reflects the last load.
                return Header.GetString("OBJECT_ID");
            }
        }

        public DateTime LastTimeUpdated { get; set; }

        public CommonRfcStructure Header
        {
            get 
            {
                // A new wrapper over E_HEADER is built on every read, so loops that call Header
                // repeatedly rebuild it each time.
                return new CommonRfcStructure(ContractDetails.GetStructure("E_HEADER"));
                
            }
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

        private IRfcTable OrgData
        {
            get 
            {
                return ContractDetails.GetTable("E_ORGDATA");
                
            }
        }

        private IRfcTable BusinessPartner
        {
            get 
            {
                return ContractDetails.GetTable("E_PARTNER");
                
            }
        }

        private IRfcTable Limit
        {
            get 
            {
                return ContractDetails.GetTable("E_ITMLIM_REL");
            }
        }

        private IRfcTable Attachments
        {
            get
            {
                return ContractDetails.GetTable("ET_ATTACH");
            }
        }

        private IRfcTable LongText
        {
            get
            {
                return ContractDetails.GetTable("E_LONGTEXT");
            }
        }

        public List<CommonRfcStructure> Items
        {
            get
            {
                // The whole list is rebuilt from E_ITEM on every read, and GrandTotal, GetItem and
                // GetItemParentGuid each trigger that rebuild.
                List<CommonRfcStructure> retItems = new List<CommonRfcStructure>();
                IRfcTable SapItems = ContractDetails.GetTable("E_ITEM");

                foreach (IRfcStructure sapItem in SapItems)
                {
                    retItems.Add(new CommonRfcStructure(sapItem));
                }

                // Number_Int is compared as text, not as numbers: "0000000002" comes before
                // "0000000010", so the order matches numeric order only when the values share a
                // width.
                retItems.Sort(delegate(CommonRfcStructure a, CommonRfcStructure b) { return a.GetString("Number_Int").CompareTo(b.GetString("Number_Int")); });

                return retItems;
            }
        }

        public decimal GrandTotal
        {
            get
            {
                // Sums VALUE over all items: items of 100.00 and 25.50 give 125.50, and a contract
                // with no items gives 0.
                decimal retVal = 0;
                foreach (CommonRfcStructure item in Items)
                {
                    retVal += item.GetDecimal("VALUE");
                }
                return retVal;
            }
        }

        /*
         * Methods
         */
        public string GetItemParentGuid(string itemId)
        {
            foreach (CommonRfcStructure item in Items)
            {
                // Matches on the item number and returns the GUID of the first hit; an unknown
                // number falls through to the exception.
                if (item.GetString("NUMBER_INT") == itemId)
                    return item.GetString("Guid");
            }

            throw new Exception("Did not find item in list - " + itemId);
        }

        public List<CommonRfcStructure> GetAttachments(string parentGuid)
        {
            List<CommonRfcStructure> retItems = new List<CommonRfcStructure>();

            foreach (IRfcStructure attch in Attachments)
            {
                // Keeps only rows whose P_GUID equals the given parent; no match gives an empty
                // list, not null.
                if (attch.GetString("P_GUID") == parentGuid)
                {
                    retItems.Add(new CommonRfcStructure(attch));
                }
            }

            return retItems;
        }

        private CommonRfcStructure GetVendor
        {
            get 
            {
                foreach (IRfcStructure partner in BusinessPartner)
                {
                    // The first partner whose function equals the SRM_VendorCode setting and whose
                    // DEL_IND is not "X" wins. The setting is read again for each row, and with no
                    // such row the result is null, which HasVendorRecord turns into false.
                    if (partner.GetString("PARTNER_FCT") == SystemSetting.GetSetting(SystemSetting.SettingKey.SRM_VendorCode) &&
                        partner.GetString("DEL_IND") != "X")
                    {
                        return new CommonRfcStructure(partner);
                    }
                }

                return null;
            }
        }

        public bool HasVendorRecord
        {
            get
            {
                // Scans the partners afresh instead of using the Vendor cache.
                return (GetVendor != null);
            }
        }

        public bool HasAttachment(string parentGuid)
        {
            return (GetAttachments(parentGuid).Count > 0);
        }

        public string PurchOrg
        {
            get
            {
                foreach (IRfcStructure orgData in OrgData)
                {
                    // Only the org row whose parent is the header GUID counts, and the first such
                    // row wins; the header wrapper is rebuilt on each pass, and with no match the
                    // result is an empty string.
                    if (orgData.GetString("P_GUID") == this.Header.GetString("GUID"))
                    {
                        return orgData.GetString("PROC_ORG_ID");
                    }
                }

                return String.Empty;
            }
        }

        public string PurchGroup
        {
            get
            {
                foreach (IRfcStructure orgData in OrgData)
                {
                    // Uses the same header-row match as PurchOrg but returns the purchasing group.
                    if (orgData.GetString("P_GUID") == this.Header.GetString("GUID"))
                    {
                        return orgData.GetString("PROC_GROUP_ID");
                    }
                }

                return String.Empty;
            }
        }

        //We need this because sometimes when calling SRM we pass the cart id whereas 
        //sometimes we pass the item id. This method always returns the item record and throws an 
        //exception if we don't find the item.
        public CommonRfcStructure GetItem(string itemId)
        {
            foreach (CommonRfcStructure item in Items)
            {
                // The match is on GUID here, so itemId must be an item GUID; any other value ends
                // in the exception below.
                if (item.GetString("GUID") == itemId)
                {
                    return item;
                }
            }

            throw new Exception("Item not found.");
        }

        public string ApprovalNotes(string guid)
        {
            string retVal = string.Empty;
            foreach (IRfcStructure longText in LongText)
            {
                // Appends TDLINE for each row with this GUID and text ID NOTM, each followed by
                // "\n": lines "A" and "B" give "A\nB\n", and no match gives an empty string.
                if (longText.GetString("GUID") == guid && longText.GetString("TDID") == "NOTM")
                    retVal += longText.GetString("TDLINE") + "\n";
            }
            return retVal;
        }

        public string InternalNotes(string guid)
        {
            string retVal = string.Empty;
            foreach (IRfcStructure longText in LongText)
            {
                // Builds the text the same way as ApprovalNotes, but for text ID NOTE.
                if (longText.GetString("GUID") == guid && longText.GetString("TDID") == "NOTE")
                    retVal += longText.GetString("TDLINE") + "\n";
            }
            return retVal;
        }

    }
}
