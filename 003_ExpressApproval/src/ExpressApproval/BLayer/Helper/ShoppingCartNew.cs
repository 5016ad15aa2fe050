/*
 * Loads an SAP SRM shopping cart by its number through BBP_PD_SC_GETDETAIL, then reads its header,
 * items, accounts, limits, partners, attachments, notes and statuses straight from that stored
 * call. The constructor stores the work item and cart number before loading, so the header GUID is
 * ready for the optional change read. ActionShoppingCart refuses a cart that is reported as
 * locked, then hands the decision to the base class's workflow or decision method according to the
 * SRM major version. After a successful action it may send a confirmation email through Email. For
 * an approval, the email depends on a delayed reload whose result replaces the data every property
 * sees.
 */
using System;
using System.Text;
using System.Collections.Generic;
using BLayerCommon;
using System.Diagnostics;
using Common.Utility;
using SAP.Middleware.Connector;
using NLog;
 
namespace ExpressApproval.BLayer.Helper 
{
    /// <summary>
    /// SRM Helper to deal with actions against an SAP shopping cart
    /// </summary>
    public class ShoppingCartNew : SRMHelperBase
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Holds the cart number from the constructor; it is the key for every reload and, below
        /// release 7, for the action call.
        /// </summary>
        private string shoppingCartId;
        /// <summary>
        /// ActionShoppingCart passes this stored value to the base action methods as the work item.
        /// </summary>
        private string workflowItemId;

        /*
         * Constructors
         */ 
        public ShoppingCartNew(string workflowItemId, string cartNumber)
        {
            WorkflowItemId = workflowItemId;
            // Stored before loading because LoadShoppingCartDetails logs this field and
            // IsCartApprovedInSAP later reloads from it.
            ShoppingCartId = cartNumber;
            LoadShoppingCartDetails(cartNumber);
            // Change records are read only when GetCDPosInfo is on, keyed by the GUID from the
            // freshly loaded header.
            if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.GetCDPosInfo))
                GetChanges("BBP_PRODOC",Header.GetString("GUID"));
        }  
 
        /// <summary>
        /// Each call replaces CartDetails with a new function object, so everything read afterwards
        /// comes from the latest call; IsCartApprovedInSAP also uses this method to reload.
        /// </summary>
        private void LoadShoppingCartDetails(string shopCartId) {	
            logger.Debug("Start - get shopping cart details - " + shoppingCartId);

            CartDetails = SAPSettings.GetRfcDestination.Repository.CreateFunction("BBP_PD_SC_GETDETAIL");
            CartDetails.SetValue("I_ATTACH_WITH_DOC" ,"X");
            // SAP is asked for items in hierarchy order, though Items then re-sorts them by
            // Number_Int.
            CartDetails.SetValue("I_ITEM_SORTED_BY_HIERARCHY" ,"X");
            // The cart is looked up by its number through I_OBJECT_ID, whereas the contract helper
            // loads by GUID.
            CartDetails.SetValue("I_OBJECT_ID", shopCartId);
            CartDetails.SetValue("I_WITH_ITEMDATA" ,"X");

            // If Invoke throws during a reload, CartDetails already holds the new function object,
            // which was never successfully called.
            CartDetails.Invoke(SAPSettings.GetRfcDestination);

            LastTimeUpdated = System.DateTime.Now;

            logger.Debug("End - get shopping cart details - " + shoppingCartId);
        }

        /*
         * Properties
         */
        private IRfcFunction CartDetails { get; set; }

        public string WorkflowItemId
        {
            get { return workflowItemId; }
            set { workflowItemId = value; }
        }

        public string ShoppingCartId
        {
            get { return shoppingCartId; }
            set { shoppingCartId = value; }
        }

        public DateTime LastTimeUpdated { get; set; }

        public CommonRfcStructure Header
        {
            get 
            {
                return new CommonRfcStructure(CartDetails.GetStructure("E_HEADER"));
            }
        }

        private IRfcTable Accounts
        {
            get 
            {
                return CartDetails.GetTable("E_ACCOUNT");
            }
        }

        private IRfcTable AccountActVals
        {
            get 
            {
                return CartDetails.GetTable("E_ACC_ACTVAL");
            }
        }

        private IRfcTable ActVals
        {
            get 
            {
                return CartDetails.GetTable("E_ACTVAL");
            }
        }

        private IRfcTable Confirmations
        {
            get 
            {
                return CartDetails.GetTable("E_CONFIRM");
            }
        }

        private IRfcTable Hcf
        {
            get 
            {
                return CartDetails.GetTable("E_HCF");
            }
        }

        private IRfcTable HeaderRel
        {
            get 
            {
                return CartDetails.GetTable("E_HEADER_REL");
            }
        }

        private IRfcTable Icf
        {
            get 
            {
                return CartDetails.GetTable("E_ICF");
            }
        }

        public List<CommonRfcStructure> Items
        {
            get 
            {
                List<CommonRfcStructure> retItems = new List<CommonRfcStructure>();
                IRfcTable SapItems = CartDetails.GetTable("E_ITEM");

                foreach (IRfcStructure sapItem in SapItems)
                {
                    retItems.Add( new CommonRfcStructure(sapItem) );
                }

                // Number_Int is compared as text, so "0000000002" sorts before "0000000010" and
                // the order is numeric only for values of equal width.
                retItems.Sort(delegate(CommonRfcStructure a, CommonRfcStructure b) { return a.GetString("Number_Int").CompareTo(b.GetString("Number_Int")); });

                return retItems;
            }
        }

        private IRfcTable ItemLimitRels
        {
            get 
            {
                return CartDetails.GetTable("E_ITMLIM_REL");
            }
        }

        private IRfcTable Limits
        {
            get 
            {
                return CartDetails.GetTable("E_LIMIT");
            }
        }

        private IRfcTable LongText
        {
            get 
            {
                return CartDetails.GetTable("E_LONGTEXT");
            }
        }

        private IRfcTable Messages
        {
            get 
            {
                return CartDetails.GetTable("E_MESSAGES");
            }
        }

        private IRfcTable OrgData
        {
            get 
            {
                return CartDetails.GetTable("E_ORGDATA");
            }
        }

        private IRfcTable Partner
        {
            get 
            {
                return CartDetails.GetTable("E_PARTNER");
            }
        }

        private IRfcTable PriDoc
        {
            get 
            {
                return CartDetails.GetTable("E_PRIDOC");
            }
        }

        private IRfcTable Status
        {
            get 
            {
                return CartDetails.GetTable("E_STATUS");
            }
        }

        private IRfcTable Tax
        {
            get 
            {
                return CartDetails.GetTable("E_TAX");
            }
        }

        private IRfcTable Attachments
        {
            get
            {
                return CartDetails.GetTable("ET_ATTACH");
            }
        }

        /*
         * Methods
         */
        public string GetItemParentGuid(string itemId)
        {
            foreach (CommonRfcStructure item in Items)
            {
                // Matches on the item number and returns the GUID of the first matching item; when
                // nothing matches, the exception below is thrown.
                if (item.GetString("Number_Int") == itemId)
                    return item.GetString("Guid");
            }

            throw new Exception("Did not find item in list - " + itemId);
        }

        public List<CommonRfcStructure> GetAttachments(string parentGuid)
        {
            List<CommonRfcStructure> retItems = new List<CommonRfcStructure>();

            foreach (IRfcStructure attch in Attachments)
            {
                // Filters attachments by P_Guid; no match gives an empty list, which makes
                // HasAttachment false.
                if (attch.GetString("P_Guid") == parentGuid)
                {
                    retItems.Add(new CommonRfcStructure(attch));
                }
            }

            return retItems;
        }

        public List<CommonRfcStructure> Limit
        {
            get
            {
                List<CommonRfcStructure> retVal = new List<CommonRfcStructure>();

                // Wraps every E_LIMIT row in table order with no filtering; GetLimit does the
                // filtering.
                foreach (IRfcStructure limit in Limits)
                {
                    retVal.Add(new CommonRfcStructure(limit));
                }
                return retVal;
            }
        }

        public CommonRfcStructure GetLimit(string parentGuid)
        {
            foreach (CommonRfcStructure limit in Limit)
            {
                // The first limit for the parent with a non-zero EXP_VALUE wins. For rows of 0 and
                // 500 under one parent the 500 row is returned, while all-zero or absent rows end
                // in the exception.
                if (limit.GetString("P_GUID") == parentGuid && limit.GetDecimal("EXP_VALUE") != 0)
                {
                    return limit;
                }
            }

            throw new Exception("Cannot find limit record");
        }

        public bool HasAttachment(string parentGuid)
        {
            return (GetAttachments(parentGuid).Count > 0);
        }

        public List<CommonRfcStructure> GetAccounts(string parentGuid)
        {
            List<CommonRfcStructure> retItems = new List<CommonRfcStructure>();

            foreach (IRfcStructure account in Accounts)
            {
                // Collects every account row under the given parent in table order, so an item
                // with several rows returns all of them.
                if (account.GetString("P_Guid") == parentGuid)
                {
                    retItems.Add(new CommonRfcStructure(account));
                }
            }

            return retItems;
        }

        public string PreferredVendorName(string parentGuid)
        {
            foreach (IRfcStructure partner in Partner)
            {
                // The first partner of this parent whose function equals the SRMPrefVendor setting
                // supplies NAME; no match gives an empty string.
                if (partner.GetString("P_GUID") == parentGuid && partner.GetString("PARTNER_FCT") == SystemSetting.GetSetting(SystemSetting.SettingKey.SRMPrefVendor))
                {
                    return partner.GetString("NAME");
                }
            }

            return string.Empty;
        }

        //We need this because sometimes when calling SRM we pass the cart id whereas 
        //sometimes we pass the item id. This method always returns the item record and throws an 
        //exception if we don't find the item.
        public CommonRfcStructure GetItem(string itemId)
        {
            foreach (CommonRfcStructure item in Items)
            {
                // The match is on Number_Int, so itemId here is an item number.
                if (item.GetString("Number_Int") == itemId)
                {
                    return item;
                }
            }

            throw new Exception("Item not found.");
        }

        public string ApprovalNotes
        {
            get
            {
                string retVal = string.Empty;
                foreach (IRfcStructure longText in LongText)
                {
                    // No GUID filter is applied here: every NOTM line in the cart is joined, with
                    // "\n" after each line.
                    if (longText.GetString("Tdid") == "NOTM")
                        retVal += longText.GetString("Tdline") + "\n";
                }
                return retVal;
            }
        }

        public string InternalNotes
        {
            get
            {
                string retVal = string.Empty;
                foreach (IRfcStructure longText in LongText)
                {
                    // Joins the lines the same way as ApprovalNotes, but for text ID NOTE.
                    if (longText.GetString("Tdid") == "NOTE")
                        retVal += longText.GetString("Tdline") + "\n";
                }
                return retVal;
            }
        }

        /*
         * Actions
         */
        public bool ActionShoppingCart(string workItemId, string objKey, ActionType cartActionType, out List<ValidationMsg> response,
            string username, string pwd, UserProfile.tblUserRow userDetails, SAPSettings.AuthMethod approveMethod,
            System.Web.HttpRequest request, CacheEngineBase.Channel channel, string comments, out bool cartNotFound, int userIdQueueWhoIsApproving)
        {
            // The out values are set first so that the early return for a locked cart still hands
            // back cartNotFound false and a response list.
            response = new List<ValidationMsg>();
            Log log = new Log();
            cartNotFound = false;

            bool retVal;
            SAPObjectCheck check = new SAPObjectCheck();
            string userLocking;

            // A locked cart is refused before any action; the lock key is the SAP client text
            // followed directly by the header GUID, checked under CRMD_ORDERADM_H.
            if (check.IsItemLocked("CRMD_ORDERADM_H", SAPSettings.Client + Header.GetString("GUID"), out userLocking))
            {
                string userOutput=userLocking;
                // The locking user's id is shown with its cached description when one exists, so
                // description "Desc" for id "U1" gives "Desc (U1)"; otherwise only the bare id is
                // shown.
                if (LookupCache.GetLookupDesc("USER",userLocking).Length>0)
                {
                    userOutput=LookupCache.GetLookupDesc("USER",userLocking) + " (" + userLocking + ")";
                }
                response.Add(new ValidationMsg("Action Shopping Cart", EventLogEntryType.Error, "This shopping cart is currently locked by " + userOutput));
                // Returns false with one error message, and no workflow or decision call is made.
                return false;
            }

            // Below release 7 the cart number is the key; from 7 on it is the header GUID.
            if (SystemSetting.GetSetting(SystemSetting.SettingKeyInt.SRMMajorVersion) < 7)//release 6 and before
            {
                retVal = ActionWorkflow(ShoppingCartId, workflowItemId, objKey, cartActionType, out response, username, pwd, userDetails, approveMethod, request, channel, comments, out cartNotFound, userIdQueueWhoIsApproving);
            }
            else if (SystemSetting.GetSetting(SystemSetting.SettingKeyInt.SRMMajorVersion) >= 7)//release 7 and above
            {
                retVal = ActionDecision(Header.GetString("GUID"), workflowItemId, objKey, cartActionType, out response, username, pwd, userDetails, approveMethod, request, channel, comments, out cartNotFound, userIdQueueWhoIsApproving);
            }

            else
            {
                throw new Exception("Unknown SRMWorkflowActionMethod setting");
            }

            // Notification runs only after a successful action when SendNotificationToCreator is
            // on; the names passed come from userDetails, the acting user.
            if (retVal && SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SendNotificationToCreator))
            {
                logger.Debug("Send out email notification to person who created Cart " );
                Email email = new Email();
                switch (cartActionType)
                {
                    case ActionType.Approve:
                        // The approval has already succeeded, so a false here only skips the email
                        // when the reloaded cart lacks the configured approval status.
                        if (IsCartApprovedInSAP())
                        {
                            email.SendShoppingCartCreatorConfirmationEmail(userDetails.FirstName, userDetails.LastName, this, comments, true);
                        }
                        break;
                    // A rejection always sends an email, with false selecting the rejection form;
                    // SendBackToCreator and any other action send nothing.
                    case ActionType.Reject:
                        email.SendShoppingCartCreatorConfirmationEmail(userDetails.FirstName, userDetails.LastName, this, comments, false);
                        break;
                    default:
                        break;
                }
            }

            return retVal;
        }

        private bool IsCartApprovedInSAP()
        {
            // Blocks the thread for WebServiceProcessingDelay milliseconds so SAP has time to
            // record the decision before the cart is read again.
            System.Threading.Thread.Sleep(SystemSetting.GetSetting(SystemSetting.SettingKeyInt.WebServiceProcessingDelay));
            // Reloading replaces CartDetails and LastTimeUpdated, so Header, Items and notes
            // reflect the cart as it is after the action.
            LoadShoppingCartDetails(ShoppingCartId);
            string status = SystemSetting.GetSetting(SystemSetting.SettingKey.SRMApprovalStatusCode);
            logger.Debug(Status.Count + " status records for shopping cart id#" + ShoppingCartId);
            foreach (IRfcStructure stat in Status)
            {
                logger.Debug("Status for shopping cart id#" + ShoppingCartId + " is " + stat);
                // Returns true as soon as any status row's STAT equals the SRMApprovalStatusCode
                // setting; no rows or no match gives false.
                if (status == stat.GetString("STAT"))
                    return true;
            }
            return false;
        }
    }
}
