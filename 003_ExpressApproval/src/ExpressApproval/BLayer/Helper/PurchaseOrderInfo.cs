/*
 * Loads one purchase order from SAP into a set of tables, offers totals and text helpers over
 * them, and approves or rejects the order. The constructor fills every table through
 * LoadPODetails. All later helpers read Header.Po_Number, so the order must be loaded before any
 * release lookup runs. ApprovePurchaseOrder first updates the header through UpdatePurchaseOrder,
 * then releases each release code in turn and repeats passes until no further code succeeds.
 * Read-only lookups borrow the master connection and return it to the pool, while release,
 * rejection and header changes run under a connection built from the acting user's credentials.
 */
using System;
using BLayerCommon;
using BLayer;
using SapConnector;
using System.Collections.Generic;
using SAPConnectorCommon;
using System.Diagnostics;
using SAP.Middleware.Connector;
using NLog;
using System.Data;
using Common.Utility;
using SAP.Connector;
using System.Linq;
using System.Collections;
using System.Web;

namespace ExpressApproval.BLayer.Helper
{
    /// <summary>
    /// This class is uses to get/update purchase order details
    /// </summary>
    public class PurchaseOrderInfo : HelperBase
    {
        /// <summary>
        /// Each field backs the public property of the same name and holds one table or structure
        /// from the last detail call. LoadPODetails replaces all of them together, and
        /// IsPOApprovedInSAP can trigger such a reload during approval or rejection, so a reference
        /// taken earlier may still point at the previous data.
        /// </summary>
        private BAPIEKKOL header;
        private BAPIEKPOTable items;
        private BAPIADDRESS address;
        private BAPIEKKNTable itemAccountAssignment;
        private BAPIPAREXTable extensionout;
        private BAPIEKKOTXTable headerTextTable;
        private BAPIEKESTable itemConfirmations;
        private BAPIESUCTable itemContractLimits;
        private BAPIEKBETable itemHistory;
        private BAPIEKBESTable itemHistoryTotals;
        private BAPIESUHTable itemLimits;
        private BAPIEKETTable itemSchedules;
        private BAPIESLLTable itemServices;
        private BAPIESKLTable itemSrvAccassValues;
        private BAPIEKPOTXTable itemTexts;
        private BAPIESLLTXTable servicesTexts;

        /// <summary>
        /// Purchase order info class to get/update purchase order
        /// </summary>
        /// <param name="poNumber">Purchase order number</param>
        public PurchaseOrderInfo(string poNumber)
        {
            // The order is loaded first because the optional change lookup below and every later
            // method read the loaded data, above all Header.Po_Number.
            LoadPODetails(poNumber);
            
            // determine if changes made to header fields during the workflow process need to be recorded - this is typically used for debugging
            if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.GetCDPosInfo))
            {
                // The change lookup runs only when this setting is on and only after the details
                // are loaded; GetApprovedByList later reads ChangesInfo from the base class.
                GetChanges("EINKBELEG", poNumber);
            }
        }

        /// <summary>
        /// Calls the detail BAPI for the given order and assigns all sixteen results to the
        /// properties only after the call and the message scan. Because the call fills local
        /// objects, an exception from it propagates and leaves the previously loaded data in place.
        /// Error and abort messages do not stop the load: they are logged, and the tables the call
        /// returned are still published.
        /// </summary>
        private void LoadPODetails(string poNumber)
        {
            // clear shared data for this request
            BAPIEKKOL _header = new BAPIEKKOL();
            BAPIEKPOTable _items = new BAPIEKPOTable();
            BAPIADDRESS _address = new BAPIADDRESS();
            BAPIEKKNTable _itemAccountAssignment = new BAPIEKKNTable();
            BAPIPAREXTable _extensionout = new BAPIPAREXTable();
            BAPIEKKOTXTable _headerTextTable = new BAPIEKKOTXTable();
            BAPIEKESTable _itemConfirmations = new BAPIEKESTable();
            BAPIESUCTable _itemContractLimits = new BAPIESUCTable();
            BAPIEKBETable _itemHistory = new BAPIEKBETable();
            BAPIEKBESTable _itemHistoryTotals = new BAPIEKBESTable();
            BAPIESUHTable _itemLimits = new BAPIESUHTable();
            BAPIEKETTable _itemSchedules = new BAPIEKETTable();
            BAPIESLLTable _itemServices = new BAPIESLLTable();
            BAPIESKLTable _itemSrvAccassValues = new BAPIESKLTable();
            BAPIEKPOTXTable _itemTexts = new BAPIEKPOTXTable();
            BAPIESLLTXTable _servicesTexts = new BAPIESLLTXTable();
            // The BAPI reports its problems in this table rather than by throwing; it is read only
            // after the connection has gone back to the pool.
            SapConnector.BAPIRETURNTable Return = new SapConnector.BAPIRETURNTable();

            // call bapi
            SapConnector.GetDetails proxy = new SapConnector.GetDetails();
            // The proxy uses the shared master connection, not the user's, so reading details
            // needs no user credentials; the finally below returns it.
            proxy.Connection = SAPSettings.MasterConnection;

            try
            {
                // The positional arguments must follow the proxy signature exactly: flags are
                // passed as "X" or empty, the order number is the eighth argument, and every table
                // is passed by ref so the proxy can fill it.
                proxy.Bapi_Po_Getdetail(
                    "X",
                    string.Empty,
                    string.Empty,
                    "X",
                    string.Empty,
                    "X",
                    "X",
                    poNumber,
                    "X",
                    string.Empty,
                    string.Empty,
                    ref _address,
                    ref _header,
                    ref _extensionout,
                    ref _headerTextTable,
                    ref _itemAccountAssignment,
                    ref _itemConfirmations,
                    ref _itemContractLimits,
                    ref _itemHistory,
                    ref _itemHistoryTotals,
                    ref _itemLimits,
                    ref _itemSchedules,
                    ref _itemServices,
                    ref _itemSrvAccassValues,
                    ref _itemTexts,
                    ref _items,
                    ref _servicesTexts,
                    ref Return);
            }
            finally
            {
                // The pooled connection is returned straight after the call, or when it throws, and
                // before the return messages are processed, so it is released even when the loop
                // below only logs.
                SAP.Connector.Connection.ReturnConnection(proxy.Connection);
            }

            // log error and abort messages returned by SAP
            foreach (SapConnector.BAPIRETURN returnMsg in Return)
            {
                // Only types E and A are logged, and all other message types are ignored. The
                // message text is rewritten in place with the order number in front before it is
                // logged.
                if (returnMsg.Type == "E" || returnMsg.Type == "A")
                {
                    returnMsg.Message = string.Format("[PO: {0} - {1}", poNumber, returnMsg.Message);
                    logger.Warn(returnMsg.Message);
                }
            }

            // Assignment happens only here, so all properties switch to the new data in one step
            // after a call that did not throw.
            Address = _address;
            Header = _header;
            HeaderTextTable = _headerTextTable;
            ItemConfirmations = _itemConfirmations;
            ItemContractLimits = _itemContractLimits;
            ItemHistory = _itemHistory;
            ItemHistoryTotals = _itemHistoryTotals;
            ItemLimits = _itemLimits;
            ItemSchedules = _itemSchedules;
            ItemServices = _itemServices;
            ItemSrvAccassValues = _itemSrvAccassValues;
            ItemTexts = _itemTexts;
            ServicesTexts = _servicesTexts;
            Extensionout = _extensionout;
            ItemAccountAssignment = _itemAccountAssignment;
            Items = _items;
        }

        /// <summary>
        /// PO header information
        /// </summary>
        public BAPIEKKOL Header
        {
            get { return header; }
            set { header = value; }
        }

        /// <summary>
        /// PO line item information
        /// </summary>
        public BAPIEKPOTable Items
        {
            get { return items; }
            set { items = value; }
        }
        public BAPIADDRESS Address
        {
            get { return address; }
            set { address = value; }
        }
        public BAPIEKKNTable ItemAccountAssignment
        {
            get { return itemAccountAssignment; }
            set { itemAccountAssignment = value; }
        }
        public BAPIPAREXTable Extensionout
        {
            get { return extensionout; }
            set { extensionout = value; }
        }
        public BAPIEKKOTXTable HeaderTextTable
        {
            get { return headerTextTable; }
            set { headerTextTable = value; }
        }
        public BAPIEKESTable ItemConfirmations
        {
            get { return itemConfirmations; }
            set { itemConfirmations = value; }
        }
        public BAPIESUCTable ItemContractLimits
        {
            get { return itemContractLimits; }
            set { itemContractLimits = value; }
        }
        public BAPIEKBETable ItemHistory
        {
            get { return itemHistory; }
            set { itemHistory = value; }
        }
        public BAPIEKBESTable ItemHistoryTotals
        {
            get { return itemHistoryTotals; }
            set { itemHistoryTotals = value; }
        }
        public BAPIESUHTable ItemLimits
        {
            get { return itemLimits; }
            set { itemLimits = value; }
        }
        public BAPIEKETTable ItemSchedules
        {
            get { return itemSchedules; }
            set { itemSchedules = value; }
        }
        public BAPIESLLTable ItemServices
        {
            get { return itemServices; }
            set { itemServices = value; }
        }
        public BAPIESKLTable ItemSrvAccassValues
        {
            get { return itemSrvAccassValues; }
            set { itemSrvAccassValues = value; }
        }
        public BAPIEKPOTXTable ItemTexts
        {
            get { return itemTexts; }
            set { itemTexts = value; }
        }
        /// <summary>
        /// Service configuration details about the various (ServicesTexts) item texts
        /// </summary>
        public BAPIESLLTXTable ServicesTexts
        {
            get { return servicesTexts; }
            set { servicesTexts = value; }
        }

        /// <summary>
        /// Get the account assignment record for a PO item
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public BAPIEKKN GetAccountAssignmentRecord(string itemId)
        {
            // A negative index is taken as not found. Only the row at the returned index is used,
            // so when one item has several account assignment rows, the others are not returned.
            int index = ItemAccountAssignment.FindBy("PO_Item", itemId);

            if (index > -1)
            {
                return ItemAccountAssignment[index];
            }
            else
            {
                // A missing item yields a new empty record rather than null, so callers read blank
                // fields instead of getting a null reference.
                return new BAPIEKKN();
            }
        }

        /// <summary>
        /// Get the record for a specific PO item
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public BAPIEKPO GetLineItemRecord(string itemId)
        {
            // Same lookup as for account assignments, on the item table; a negative index means no
            // such item.
            int index = Items.FindBy("PO_Item", itemId);

            if (index > -1)
            {
                return Items[index];
            }
            else
            {
                // As above, a missing item gives an empty record, not null.
                return new BAPIEKPO();
            }
        }

        /// <summary>
        /// Get the total PO value (row sum of 'Gross_Value')
        /// </summary>
        public decimal TotalPOValue
        {
            get
            {
                // Sums Gros_Value over every item row, and an empty item table gives 0. For items
                // worth 100.00 and 250.50 the result is 350.50; decimal keeps such sums exact.
                decimal totalValue = 0;

                foreach (BAPIEKPO item in Items)
                {
                    totalValue += item.Gros_Value;
                }

                return totalValue;
            }
        }

        /// <summary>
        /// Get the total effective value for the PO (row sum of 'Eff_Value')
        /// </summary>
        public decimal TotalEffectiveValue
        {
            get
            {
                // Same pattern over Eff_Value: every item row is added, with no filtering by item
                // state.
                decimal totalValue = 0;

                foreach (BAPIEKPO item in Items)
                {
                    totalValue += item.Eff_Value;
                }

                return totalValue;
            }
        }

        /// <summary>
        /// Get the total non-deductable tax value for the PO (row sum of 'Nond_Itax')
        /// </summary>
        public decimal TotalNodDeductibleTaxValue
        {
            get
            {
                // Same pattern over Nond_Itax; an empty item table again yields 0.
                decimal totalValue = 0;

                foreach (BAPIEKPO item in Items)
                {
                    totalValue += item.Nond_Itax;
                }

                return totalValue;
            }
        }

        /// <summary>
        /// Gets material PO item text - Text_Id = F01
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public string GetItemText(string itemId)
        {
            // Collects every F01 line of the given item in table order, each followed by a
            // newline, so lines A and B give "A\nB\n" and no match gives an empty string. If
            // anything throws, the error is logged and the text gathered so far is returned
            // instead of the exception.
            string itemText = string.Empty;

            try
            {
                foreach (BAPIEKPOTX item in itemTexts)
                {
                    if (itemId == item.Po_Item && item.Text_Id == "F01")
                    {
                        itemText += item.Text_Line + "\n";
                    }

                }
            }
            catch (Exception ex)
            {
                logger.LogException(LogLevel.Error, "Error getting GetItemText - " + ex.Message, ex);
            }

            return itemText;
        }

        /// <summary>
        /// Header text
        /// </summary>
        public string HeaderText
        {
            get
            {
                string input = string.Empty;
                // Joins every F01 header line with a trailing newline. Unlike the item lookups
                // there is no try/catch, so an exception here reaches the caller.
                foreach (BAPIEKKOTX item in HeaderTextTable)
                {
                    if (item.Text_Id == "F01")
                    {
                        input += item.Text_Line + "\n";
                    }
                }
                return input;
            }
        }

        /// <summary>
        /// Header note
        /// </summary>
        public string HeaderNote
        {
            get
            {
                string input = string.Empty;
                // F02 is also the text id that UpdatePurchaseOrder writes user comments under, so
                // once a comment is saved and the order reloaded, the comment shows up in this
                // note.
                foreach (BAPIEKKOTX item in HeaderTextTable)
                {
                    if (item.Text_Id == "F02")
                    {
                        input += item.Text_Line + "\n";
                    }
                }
                return input;
            }
        }
        /// <summary>
        /// Works like GetItemText but for text id F03: matching lines are joined with newlines, and
        /// errors are logged while the partial text is returned.
        /// </summary>
        public string GetMaterialPOText(string itemId)
        {
            string itemText = string.Empty;
            try
            {
                foreach (BAPIEKPOTX item in itemTexts)
                {
                    if (itemId == item.Po_Item && item.Text_Id == "F03")
                    {
                        itemText += item.Text_Line + "\n";
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogException(LogLevel.Error, "Error getting GetMaterialPOText - " + ex.Message, ex);
            }

            return itemText;
        }

        /// <summary>
        /// Gets the list of people who have come before who have approved this PO
        /// </summary>
        /// <returns></returns>
        public List<SAPUserProfile> GetApprovedByList()
        {
            // Builds the approver list from the recorded changes. Each change to field FRGZU
            // contributes its user once, in order of first appearance.
            List<SAPUserProfile> approvedByUsers = new List<SAPUserProfile>();
            SAPUser sapUsers = new SAPUser();


            // ensure we only return one per person
            Hashtable users = new Hashtable();
            SAPUserProfile sapUserProfile;

            // ChangesInfo comes from the base class, so this list can only be as complete as that
            // collection.
            foreach (ChangePos changedItem in ChangesInfo)
            {
                if (changedItem.FieldName == "FRGZU" && !users.ContainsKey(changedItem.SAPUserName))
                {
                    sapUserProfile = new SAPUserProfile();

                    // When no profile is found, one is built from the user name alone so the user
                    // still appears in the list: user ABC1 shows as first name Unknown and last
                    // name (ABC1).
                    if (!sapUsers.GetProfile(changedItem.SAPUserName, out sapUserProfile))
                    {
                        sapUserProfile = new SAPUserProfile();
                        sapUserProfile.FirstName = "Unknown";
                        sapUserProfile.LastName = "(" + changedItem.SAPUserName + ")";
                        sapUserProfile.UserName = changedItem.SAPUserName;
                    }

                    if (!users.ContainsKey(changedItem.SAPUserName))
                    {
                        users.Add(changedItem.SAPUserName, changedItem.SAPUserName);

                        approvedByUsers.Add(sapUserProfile);
                    }
                }
            }

            return approvedByUsers;
        }

        /// <summary>
        /// Approves a purchase order PO
        /// </summary>
        /// <param name="workflowItemId">Workflow item identifier</param>
        public bool ApprovePurchaseOrder(string workflowItemId, ref ReleasePO.BAPIRETURNTable response, string username, string pwd, string firstName, string lastName, int userId, SAPSettings.AuthMethod approveMethod, HttpRequest request, CacheEngineBase.Channel channel, string comments, bool isAdminOrPowerUser, List<string> releaseCodes, bool applyVendorProcess, string ourRefValue, string vendorId)
        {
            // The release indicator, status and return code are output values of each release call
            // and are overwritten by every call.
            string strReleaseIndicator = null;
            string strReleaseStatus = null;
            int intReturnCode = 0;
            // approved is set again for each release code. It becomes true after a release call
            // that does not throw and false when that call's response holds an E message, and its
            // value after the loop decides the outcome.
            bool approved = true;
            bool released = false;
            bool headerUpdated = false;
            Log logObj = new Log();

            // Both guards run before anything is written to the order. With UseReleaseInd on, this
            // check reloads the order details first.
            if (IsPOApprovedInSAP())
            {
                ReleasePO.BAPIRETURN returnMessage = new ReleasePO.BAPIRETURN();
                returnMessage.Type = "E";
                returnMessage.Message = "This purchase order has already been approved";
                response.Add(returnMessage);
                return false;
            }

            // IsRejectedInSAP throws when the order is not found. This call is outside any try, so
            // that exception reaches the caller.
            if (IsRejectedInSAP())
            {
                ReleasePO.BAPIRETURN returnMessage = new ReleasePO.BAPIRETURN();
                returnMessage.Type = "E";
                returnMessage.Message = "This purchase order has already been rejected";
                response.Add(returnMessage);
                return false;
            }

            // loopCounter counts release codes that were approved or flagged as isSoxIssueCore.
            // The do-while stops once it reaches the number of codes, and it is forced to that
            // number when the order turns out to be already released.
            long loopCounter = 0;
            bool signOffListAmended;
            // Holds the codes that must not be tried again. A code that fails with an ordinary
            // error is left out and gets another attempt in the next pass.
            List<string> approvedCodesToCheck = new List<string>();

            // The connection string comes from the caller's authentication method and credentials,
            // so the release runs under the approving user's SAP logon and not under the master
            // connection.
            string connectionString = new SAPSettings().GetAuthorisationConnectionString(approveMethod, username, pwd, request);

            ReleasePO.ReleasePO releasePo = new ReleasePO.ReleasePO(connectionString);

            // Records the codes released successfully in this call. With the extended setting on,
            // any entry here turns later errors into an accepted approval.
            List<string> approvedButNeedReapprovalByOtherUsers = new List<string>();

            bool useExtFunctionalityToGetRefreshedReleaseStatus = SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.use_extended_BAPI_functionality);

            try
            {
                // loop through all delegations, until it's done
                do
                {
                    // A pass that counts no code leaves this false, which ends the do-while even
                    // when codes remain.
                    signOffListAmended = false;

                    // The response is cleared at the start of every pass, so only messages from
                    // the last pass survive to the caller.
                    response.Clear();

                    foreach (string releaseCode in releaseCodes)
                    {
                        // The order's state is checked again before every code. While no code has
                        // been counted, an already released order is reported as an error and
                        // approved becomes false. Later, the same finding means this call's own
                        // releases completed the order, so the response is cleared and approved
                        // set to true. Either way the counter is set to the code count so the
                        // do-while ends.
                        if (released || IsPOApprovedInSAP())
                        {
                            if (loopCounter == 0)
                            {
                                approved = false;
                                ReleasePO.BAPIRETURN returnMessage = new ReleasePO.BAPIRETURN();
                                returnMessage.Type = "E";
                                returnMessage.Message = string.Format("Purchase Order {0} has already been approved.", Header.Po_Number);
                                response.Add(returnMessage);
                            }
                            else
                            {
                                response.Clear();
                                approved = true;
                            }
                            loopCounter = releaseCodes.Count;
                            break;
                        }

                        if (!approvedCodesToCheck.Contains(releaseCode))
                        {
                            try
                            {
                                // update the PO header only once, before the first release
                                if (!headerUpdated)
                                {
                                    List<ValidationMsg> headerUpdateResponse = new List<ValidationMsg>();
                                    // The user name serves both as the SAP user in the comment
                                    // prefix and as the logon name for the user destination; the
                                    // full name is first and last name joined by a space.
                                    if (UpdatePurchaseOrder(username, firstName + " " + lastName, comments, applyVendorProcess, ourRefValue, vendorId, ref headerUpdateResponse, approveMethod, username, pwd, request))
                                    {
                                        headerUpdated = true;
                                    }
                                    else
                                    {
                                        foreach (ValidationMsg msg in headerUpdateResponse)
                                        {
                                            // ensure you return the error generated while trying to update the PO
                                            ReleasePO.BAPIRETURN returnMessage = new ReleasePO.BAPIRETURN();
                                            returnMessage.Type = "E";
                                            returnMessage.Message = msg.Message;
                                            response.Add(returnMessage);
                                        }
                                        return false;
                                    }
                                }

                                // With ApproveCommitThenWait on, "X" is passed as the commit flag;
                                // otherwise the flag is empty.
                                string bapiCommitMode = SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.ApproveCommitThenWait) ? "X" : string.Empty;

                                // The release call reports problems in two ways: ABAP exceptions,
                                // caught below, and E messages in the response, which are checked
                                // after the try.
                                releasePo.Bapi_Po_Release(bapiCommitMode, releaseCode, Header.Po_Number, string.Empty, ref strReleaseIndicator, ref strReleaseStatus, ref intReturnCode, ref response);

                                // NB - even should commit in wait mode be enabled, this call should be made to ensure that the RFC server commits
                                if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.ApproveCommitThenWait))
                                {
                                    logger.Debug("Approve PO - before committing approval");
                                    bool commitOK = releasePo.CommitWork();
                                    logger.Debug("Approve PO - after committing approval. Result = " + commitOK.ToString());

                                    if (!commitOK)
                                    {
                                        logger.Error("error committing PO approval PO# " + Header.Po_Number);

                                        ReleasePO.BAPIRETURN returnMessage1 = new ReleasePO.BAPIRETURN();
                                        returnMessage1.Type = "E";
                                        returnMessage1.Message = "Error committing PO approval PO# " + Header.Po_Number;
                                        response.Add(returnMessage1);

                                        return false;
                                    }
                                }

                                // released is updated only with UseReleaseInd, from the indicator
                                // the release call just returned. Otherwise it stays false, and
                                // completion is detected only by IsPOApprovedInSAP at the start of
                                // the next code.
                                if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.UseReleaseInd))
                                {
                                    logger.Debug("ApprovePurchaseOrder - using NEW UseReleaseInd method to determine approval");
                                    released = new LookupCacheReleaseCodes().IsReleasedByIndicator(strReleaseIndicator);
                                }

                                // Reaching this line means the call did not throw; the message
                                // scan below can still set approved back to false.
                                approved = true;
                            }
                            catch (SAP.Connector.RfcCommunicationException ex)
                            {
                                // Each catch turns a connector exception into a single E entry and
                                // returns false at once, leaving the work item in place. Releases
                                // already made for earlier codes are not undone.
                                ReleasePO.BAPIRETURN returnMessage = new ReleasePO.BAPIRETURN();
                                returnMessage.Type = "E";
                                returnMessage.Message = "Cannot connect to SAP. Please check your network and connection settings.";
                                response.Add(returnMessage);
                                logger.Warn(returnMessage.Message, ex);
                                return false;
                            }
                            catch (SAP.Connector.RfcLogonException ex)
                            {
                                ReleasePO.BAPIRETURN returnMessage = new ReleasePO.BAPIRETURN();
                                returnMessage.Type = "E";
                                returnMessage.Message = ex.Message;
                                response.Add(returnMessage);
                                logger.Warn(returnMessage.Message, ex);
                                return false;
                            }
                            catch (SAP.Connector.RfcAbapException ex)
                            {
                                ReleasePO.BAPIRETURN returnMessage = new ReleasePO.BAPIRETURN();
                                returnMessage.Type = "E";

                                // Known ABAP exception names map to readable texts that keep the
                                // name in brackets; for example, ENQUEUE_FAIL becomes "This
                                // Purchase Order is blocked. (ENQUEUE_FAIL).".
                                switch (ex.Message)
                                {
                                    case "ENQUEUE_FAIL":
                                        returnMessage.Message = "This Purchase Order is blocked. (ENQUEUE_FAIL).";
                                        break;

                                    case "AUTHORITY_CHECK_FAIL":
                                        returnMessage.Message = "No Authorization to Release (AUTHORITY_CHECK_FAIL).";
                                        break;

                                    case "DOCUMENT_NOT_FOUND":
                                        returnMessage.Message = "Purchase Order not found (DOCUMENT_NOT_FOUND).";
                                        break;

                                    case "PREREQUISITE_FAIL":
                                        returnMessage.Message = "Release Prerequisite Not Satisfied (PREREQUISITE_FAIL).";
                                        break;

                                    case "RELEASE_ALREADY_POSTED":
                                        returnMessage.Message = "Release Already Effected (RELEASE_ALREADY_POSTED).";
                                        break;

                                    case "RESPONSIBILITY_FAIL":
                                        returnMessage.Message = "Responsibility for Release Missing (RESPONSIBILITY_FAIL).";
                                        break;

                                    default:
                                        returnMessage.Message = ("An ABAP exception occurred - " + ex.Message) == string.Empty ? "Unknown Error" : ex.Message;
                                        break;
                                }

                                response.Add(returnMessage);
                                logger.ErrorException(returnMessage.Message, ex);
                                return false;
                            }
                            catch (Exception ex)
                            {
                                // Any other exception is reported as "Exception - " followed by
                                // its message, then logged with the full exception.
                                ReleasePO.BAPIRETURN returnMessage = new ReleasePO.BAPIRETURN();
                                returnMessage.Type = "E";
                                returnMessage.Message = "Exception - " + ex.Message;
                                response.Add(returnMessage);
                                logger.ErrorException(returnMessage.Message, ex);
                                return false;
                            }

                            // isSoxIssueCore is reset for every code. It lets a failed code count
                            // as handled, so that code is not retried in later passes.
                            bool isSoxIssueCore = false;
                            foreach (ReleasePO.BAPIRETURN returnMessage in response)
                            {
                                // Every E message gets the release code appended, so the caller
                                // can see which code failed, and it sets approved to false.
                                if (returnMessage.Type == "E")
                                {
                                    returnMessage.Message += ". Code = " + releaseCode;
                                    logger.Debug(String.Format("Error returned from SAP while releasing PO# {0}", Header.Po_Number) + " - (" + returnMessage.Code + ") " + returnMessage.Message);

                                    // Message code ME103 flags the failure as isSoxIssueCore. So
                                    // does any E message when the extended setting is on and an
                                    // earlier code already succeeded in this call.
                                    switch (returnMessage.Code)
                                    {
                                        case "ME103":
                                            isSoxIssueCore = true;
                                            break;
                                    }

                                    if (useExtFunctionalityToGetRefreshedReleaseStatus && approvedButNeedReapprovalByOtherUsers.Count > 0)
                                    {
                                        isSoxIssueCore = true;
                                    }

                                    approved = false;
                                }
                            }
                            // A code that was approved or flagged is recorded so it is not
                            // retried, the counter advances and the pass is marked as changed.
                            // Example: with codes A and B, if A fails with a plain error and B
                            // succeeds in pass one, the counter is 1 and pass two retries A alone;
                            // either result then ends the loop.
                            if (approved || isSoxIssueCore)
                            {
                                approvedCodesToCheck.Add(releaseCode);

                                if (approved)
                                {
                                    approvedButNeedReapprovalByOtherUsers.Add(releaseCode);

                                    logger.Info(string.Format("Purchase Order - {0} approved with Release Code - {1}", Header.Po_Number, releaseCode));
                                    logObj.LogApproval(Header.Po_Number, string.Empty, string.Empty, releaseCode, username, firstName, lastName, channel.ToString(), approveMethod, comments);
                                    // Only a truly approved code is logged and added to the
                                    // reapproval list. Clearing the response afterwards keeps that
                                    // code's messages out of the final result.
                                    response.Clear();
                                }
                                signOffListAmended = true;
                                loopCounter++;
                            }
                        }
                    }
                }
                while (loopCounter < releaseCodes.Count && signOffListAmended != false);
            }
            finally
            {
                // The user connection is closed and the proxy disposed even when a return inside
                // the try leaves the method early.
                releasePo.Connection.Close();
                releasePo.Dispose();
            }

            // The creator email is attempted whatever the outcome. Because isApproved is passed as
            // true, it is sent only when the order is released or already approved in SAP.
            SendConfirmationEmail(released, firstName, lastName, comments, true);

            if (!approved)
            {
                // With the extended setting on, any code released in this call makes the whole
                // approval count as successful, and the remaining error messages are dropped.
                if (useExtFunctionalityToGetRefreshedReleaseStatus && approvedButNeedReapprovalByOtherUsers.Count > 0)
                {
                    response.Clear();
                    approved = true;
                }
                else
                {
                    // Otherwise each remaining message is logged as a warning, and false is
                    // returned with the response still holding those messages.
                    foreach (ReleasePO.BAPIRETURN returnMessage in response)
                    {
                        logger.Warn("Error returned while releasing PO# " + Header.Po_Number + " - (" + returnMessage.Code + ") " + returnMessage.Message);
                    }
                }
            }

            // The work item is removed only when the order was approved. A failed release, like the
            // earlier return paths, leaves it in place.
            if (approved)
            {
                UserQueue.RemoveWorkItem(workflowItemId, userId);
            }

            return approved;
        }

        /// <summary>
        /// Sends the creator notification only when SendNotificationToCreator is on. A rejection,
        /// marked by isApproved false, always sends. An approval sends only when the order is
        /// released, either as reported by the caller or as found by IsPOApprovedInSAP, which may
        /// reload the order details. The email call receives this instance.
        /// </summary>
        public void SendConfirmationEmail(bool isReleased, string firstName, string lastName, string comments, bool isApproved)
        {
            if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SendNotificationToCreator))
            {
                if ((isApproved && (isReleased || IsPOApprovedInSAP())) || !isApproved)
                {
                    Email emailNot = new Email();
                    emailNot.SendPurchaseOrderCreatorConfirmationEmail(firstName, lastName, this, comments, isApproved);
                }
                else
                {
                    logger.Debug(String.Format("No email sent to creator as it is not yet released - PO Number # {0}", Header.Po_Number));
                }
            }
        }

        /// <summary>
        /// Adds the notes entered by a user as a "via comment" to the SAP PO header notes
        /// </summary>
        /// <param name="fullName">The full name of the SAP user, to be appended to the note</param>
        /// <param name="comments">The text to append as a note</param>
        /// <param name="userName">The username of the SAP user</param>
        /// <param name="pwd">The password of the SAP user</param>
        /// <returns></returns>
        public bool UpdatePurchaseOrder(string sapUserName, string fullName, string comments, bool isNonminatedVendorProcess, string ourRefValue, string vendorId, ref List<ValidationMsg> response, SAPSettings.AuthMethod authMethod, string userName, string pwd, HttpRequest request)
        {
            // Declared outside the try so the finally can end the session context only when a
            // destination was obtained.
            RfcDestination destination = null;
            // The function is created from the master destination's repository but invoked later
            // against the user's destination, so the change is made under the user's logon.
            try
            {
                // Obtain the BAPI function call object for this RFC.
                IRfcFunction func = SAPSettings.GetRfcDestination.Repository.CreateFunction("BAPI_PO_CHANGE");

                // put PO number in the request structure
                func.SetValue("PURCHASEORDER", Header.Po_Number);

                // add new text header item
                if (comments != string.Empty && SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SavePOCommentsToSAP))
                {
                    // With a comment present and SavePOCommentsToSAP on, the existing F02 header
                    // lines are copied in first, then a prefix line, then the comment chunks, so
                    // the table sent to the change call holds the old note followed by the new
                    // entry.
                    IRfcTable orderHeaderText = func.GetTable("POTEXTHEADER");

                    // copy the existing header notes to the header text table
                    bool existingNotesUsed = false;
                    foreach (BAPIEKKOTX header in HeaderTextTable)
                    {
                        if (header.Text_Id == "F02")
                        {
                            orderHeaderText.Append();
                            orderHeaderText.SetValue("PO_NUMBER", Header.Po_Number);
                            orderHeaderText.SetValue("TEXT_ID", header.Text_Id);
                            orderHeaderText.SetValue("TEXT_LINE", header.Text_Line);
                            existingNotesUsed = true;
                        }
                    }

                    // add new comment
                    orderHeaderText.Append();
                    orderHeaderText.SetValue("PO_NUMBER", Header.Po_Number);
                    orderHeaderText.SetValue("TEXT_ID", "F02");

                    // The prefix names the SAP user, the full name and the current local time.
                    // When old notes were copied, two line breaks go in front so the new entry
                    // starts apart from them.
                    string addCommentPrefix = sapUserName + " - " + fullName + " - " + DateTime.Now.ToLocalTime();

                    if (existingNotesUsed)
                    {
                        addCommentPrefix = "\r\n\r\n" + addCommentPrefix;
                    }
                    orderHeaderText.SetValue("TEXT_LINE", addCommentPrefix);

                    // break text into 132 char chunks and add each
                    string[] lines = UtilityHelper.SplitByLength(comments, 132);

                    // add empty line before
                    bool addNewLine = true;
                    // Each chunk becomes its own F02 text line, and only the first chunk is
                    // preceded by two line breaks. If SplitByLength cuts at 132 characters as the
                    // comment above says, a 300-character comment gives lines of 132, 132 and 36.
                    foreach (string line in lines)
                    {
                        orderHeaderText.Append();
                        orderHeaderText.SetValue("PO_NUMBER", Header.Po_Number);
                        orderHeaderText.SetValue("TEXT_ID", "F02");

                        if (addNewLine)
                        {
                            orderHeaderText.SetValue("TEXT_LINE", ("\r\n\r\n" + line));
                        }
                        else
                        {
                            orderHeaderText.SetValue("TEXT_LINE", line);
                        }

                        addNewLine = false;
                    }

                    func.SetValue("POTEXTHEADER", orderHeaderText);
                }

                // For the vendor process, OUR_REF is set in POHEADER and marked with "X" in
                // POHEADERX; the change BAPI applies only header fields that are marked in the X
                // structure.
                if (isNonminatedVendorProcess)
                {
                    IRfcStructure poHeader = func.GetStructure("POHEADER");
                    poHeader.SetValue("OUR_REF", ourRefValue);
                    func.SetValue("POHEADER", poHeader);

                    IRfcStructure poHeaderX = func.GetStructure("POHEADERX", true);
                    poHeaderX.SetValue("OUR_REF", "X");
                    func.SetValue("POHEADERX", poHeaderX);

                    // A partner row is added only for a non-empty vendor id. The partner function
                    // comes from settings, the language is the default one, and the vendor id
                    // passes through the conversion helper with length 10.
                    if (vendorId != string.Empty)
                    {
                        IRfcTable partnerTable = func.GetTable("POPARTNER");
                        partnerTable.Append();
                        partnerTable.SetValue("PARTNERDESC", SystemSetting.GetSetting(SystemSetting.SettingKey.VendorProcessPartnerFunc));
                        partnerTable.SetValue("LANGU", SAPSettings.GetDefaultLanguage());                                                                        
                        partnerTable.SetValue("BUSPARTNO", SAPHelper.ApplyConversionExit(vendorId, 10));

                        func.SetValue("POPARTNER", partnerTable);
                    }
                }

                // The user destination is built from the same credentials as the approval.
                // BeginContext opens a stateful session so that the change and the commit below
                // run in the same SAP session; a commit sent in a different session would not save
                // this change.
                destination = new SAPSettings().GetUserRfcDestination(authMethod, userName, pwd, request);

                RfcSessionManager.BeginContext(destination);
                // make RFC call
                func.Invoke(destination);
                
                // Get the BAPIRETURN table
                IRfcTable rfcReturn = func.GetTable("RETURN");

                // collect the error messages
                foreach (IRfcStructure retStruct in rfcReturn)
                {
                    // Only E messages are collected, so warnings and success messages do not block
                    // the commit. Each E message becomes a ValidationMsg named after this method.
                    if (retStruct.GetString("TYPE") == "E")
                    {
                        logger.Error("Error updating PO. Error (" + retStruct.GetString("NUMBER") + ") " + retStruct.GetString("MESSAGE"));
                        ValidationMsg msg = new ValidationMsg(System.Reflection.MethodInfo.GetCurrentMethod().Name, EventLogEntryType.Error, "Error updating PO. Error (" + retStruct.GetString("NUMBER") + ") " + retStruct.GetString("MESSAGE"));
                        response.Add(msg);
                    }
                }

                // The commit, with WAIT set to "X", runs only when no E message came back, so a
                // change that SAP refused is never committed.
                if (response.Count == 0)
                {
                    // commit the transaction
                    IRfcFunction rfcTransaction = SAPSettings.GetRfcDestination.Repository.CreateFunction("BAPI_TRANSACTION_COMMIT");
                    rfcTransaction.SetValue("WAIT", "X");
                    rfcTransaction.Invoke(destination);
                }

                // Success means the response list is empty, so callers must pass it in empty:
                // entries already present make the method skip the commit and report failure.
                return (response.Count == 0);
            }
            catch (SAP.Middleware.Connector.RfcLogonException ex)
            {
                // Logon failures and any other exception are handled the same way: the message is
                // added to the response, logged, and false is returned.
                ValidationMsg msg = new ValidationMsg(System.Reflection.MethodInfo.GetCurrentMethod().Name, EventLogEntryType.Error, ex.Message);
                response.Add(msg);
                logger.ErrorException(ex.Message, ex);
                return false;
            }
            catch (Exception ex)
            {
                ValidationMsg msg = new ValidationMsg(System.Reflection.MethodInfo.GetCurrentMethod().Name, EventLogEntryType.Error, ex.Message);
                response.Add(msg);
                logger.ErrorException(ex.Message, ex);
                return false;
            }
            finally
            {
                // The context is ended also when Invoke or the commit throws.
                if (destination != null)
                {
                    RfcSessionManager.EndContext(destination);
                }
            }
        }

        /// <summary>
        /// Countries or sales charging offices to apply non-nominated vendor process
        /// </summary>
        public bool IsNonNominatedProcessEnabled
        {
            get
            {
                // All three conditions must hold. The document type test is a substring check
                // against the configured text. Because && stops early, the SAP release lookup in
                // AnyApprovalStepsCompleted runs only when the first two conditions pass.
                return (
                    SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.VendorProcessEnable) && 
                    SystemSetting.GetSetting(SystemSetting.SettingKey.VendorProcessPODocType).Contains(Header.Doc_Type) && 
                    AnyApprovalStepsCompleted()
                    );
            }
        }

        /// <summary>
        /// Same test as the property above but without the release lookup, so it makes no SAP call.
        /// </summary>
        public bool IsNonNominatedProcessEnabledSimple
        {
            get
            {
                return (
                    SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.VendorProcessEnable) &&
                    SystemSetting.GetSetting(SystemSetting.SettingKey.VendorProcessPODocType).Contains(Header.Doc_Type)
                    );
            }
        }

        /// <summary>
        /// List of vendor process options
        /// </summary>
        /// <returns></returns>
        public PurchaseOrderData.tblVendorProcessOptionDataTable GetVendorProcessOptionList()
        {
            // create an instance of the DataTable...
            PurchaseOrderData.tblVendorProcessOptionDataTable vendorProcessOptionTable = new PurchaseOrderData.tblVendorProcessOptionDataTable();

            PurchaseOrderDataTableAdapters.tblVendorProcessOptionTableAdapter ta = new PurchaseOrderDataTableAdapters.tblVendorProcessOptionTableAdapter();
            // Every vendor process option row is loaded through the table adapter into a new table
            // on each call.
            ta.Fill(vendorProcessOptionTable);

            return vendorProcessOptionTable;
        }

        /// <summary>
        /// Get a vendor process option record
        /// </summary>
        /// <param name="vendorProcessOptionId">A vendor process option id</param>
        /// <returns></returns>
        public PurchaseOrderData.tblVendorProcessOptionRow GetVendorProcessOptionRecord(int vendorProcessOptionId)
        {
            PurchaseOrderDataTableAdapters.tblVendorProcessOptionTableAdapter ta = new PurchaseOrderDataTableAdapters.tblVendorProcessOptionTableAdapter();
            PurchaseOrderData.tblVendorProcessOptionDataTable dataTable = ta.GetByVendorProcessId(vendorProcessOptionId);
            // The first matching row is returned. With no row for the id, indexing the empty table
            // throws.
            return dataTable[0];
        }

        /// <summary>
        /// Decides whether the order is fully released. With UseReleaseInd, it reloads the order
        /// and asks the release code cache about the header's release indicator. Otherwise it reads
        /// the release information and compares the first final strategy row with the codes already
        /// posted, slot by slot.
        /// </summary>
        private bool IsPOApprovedInSAP()
        {
            if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.UseReleaseInd))
            {
                LoadPODetails(Header.Po_Number);

                logger.Debug("IsPOApprovedInSAP - using UseReleaseInd method to determine approval");

                return new LookupCacheReleaseCodes().IsReleasedByIndicator(Header.Rel_Ind);
            }
            else
            {
                logger.Debug("IsPOApprovedInSAP - using dynamic Bapi_Po_Getrelinfo method to determine approval");
                GetReleaseInfoPO.BAPIRLGNPO generalReleaseInfo = null;
                GetReleaseInfoPO.BAPIRLCOPOTable releaseFinal = new GetReleaseInfoPO.BAPIRLCOPOTable();
                GetReleaseInfoPO.BAPIRLCOPO releasePrerequisites = null;
                GetReleaseInfoPO.BAPIRLCOPO releaseAlreadyPosted = null;
                GetReleaseInfoPO.BAPIRETURNTable returnMessage = new GetReleaseInfoPO.BAPIRETURNTable();

                GetReleaseInfoPO.GetReleaseInfoPO poRelInfo = new GetReleaseInfoPO.GetReleaseInfoPO();
                poRelInfo.Connection = SAPSettings.MasterConnection;

                try
                {
                    poRelInfo.Bapi_Po_Getrelinfo(string.Empty, Header.Po_Number, ref generalReleaseInfo, ref releaseAlreadyPosted, ref releasePrerequisites, ref releaseFinal, ref returnMessage);
                }
                finally
                {
                    SAP.Connector.Connection.ReturnConnection(poRelInfo.Connection);
                }

                // A null releaseAlreadyPosted means nothing has been released yet.
                if (releaseAlreadyPosted is null)
                {
                    return false;
                }

                // A posted first code with no final strategy rows counts as released.
                if (releaseAlreadyPosted.Rel_Code1.Length > 0)
                {
                    if (releaseFinal is null || releaseFinal.Count == 0)
                    {
                        return true;
                    }
                }

                // Without strategy rows there is nothing to compare, so the order is not treated
                // as released.
                if (releaseFinal is null || releaseFinal.Count == 0)
                {
                    return false;
                }

                GetReleaseInfoPO.BAPIRLCOPO appInfo = releaseFinal[0];

                // All eight slots must match. For a strategy of A1 and B2 with both posted the
                // order is released; with only A1 posted, slot two differs and false is returned.
                if (appInfo.Rel_Code1 == releaseAlreadyPosted.Rel_Code1 &&
                    appInfo.Rel_Code2 == releaseAlreadyPosted.Rel_Code2 &&
                    appInfo.Rel_Code3 == releaseAlreadyPosted.Rel_Code3 &&
                    appInfo.Rel_Code4 == releaseAlreadyPosted.Rel_Code4 &&
                    appInfo.Rel_Code5 == releaseAlreadyPosted.Rel_Code5 &&
                    appInfo.Rel_Code6 == releaseAlreadyPosted.Rel_Code6 &&
                    appInfo.Rel_Code7 == releaseAlreadyPosted.Rel_Code7 &&
                    appInfo.Rel_Code8 == releaseAlreadyPosted.Rel_Code8)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the strategy codes from the first strategy row that are not yet released, in
        /// slot order. With no release yet, every non-empty code is returned. On any exception,
        /// including an empty strategy table or a null releaseAlreadyPosted in the else branch, an empty
        /// list is returned.
        /// </summary>
        public List<string> GetReleaseCodes()
        {
            List<string> outstandingRelCodes = new List<string>();
            GetReleaseInfoPO.BAPIRLGNPO generalReleaseInfo = null;
            GetReleaseInfoPO.BAPIRLCOPOTable releaseFinal;
            GetReleaseInfoPO.BAPIRLCOPO releasePrerequisites = null;
            GetReleaseInfoPO.BAPIRLCOPO releaseAlreadyPosted = null;
            GetReleaseInfoPO.GetReleaseInfoPO poRelInfo = new GetReleaseInfoPO.GetReleaseInfoPO();

            try
            {
                // The lookup uses the master connection, which the finally returns even when an
                // exception is turned into an empty list.
                releaseFinal = new GetReleaseInfoPO.BAPIRLCOPOTable();
                GetReleaseInfoPO.BAPIRETURNTable returnMessage = new GetReleaseInfoPO.BAPIRETURNTable();

                poRelInfo.Connection = SAPSettings.MasterConnection;
                poRelInfo.Bapi_Po_Getrelinfo(string.Empty, Header.Po_Number, ref generalReleaseInfo, ref releaseAlreadyPosted, ref releasePrerequisites, ref releaseFinal, ref returnMessage);

                // nothing released yet, so every release code is outstanding
                if (releaseAlreadyPosted is null && !(releaseFinal is null) && releaseFinal.Count > 0)
                {
                    // With nothing posted, every non-empty slot is returned in slot order: a
                    // strategy of A1, B2 and C3 gives all three.
                    GetReleaseInfoPO.BAPIRLCOPO appInfo = releaseFinal[0];

                    if (!string.IsNullOrEmpty(appInfo.Rel_Code1))
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code1);
                    }
                    
                    if (!string.IsNullOrEmpty(appInfo.Rel_Code2))
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code2);
                    }
                    
                    if (!string.IsNullOrEmpty(appInfo.Rel_Code3))
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code3);
                    }

                    if (!string.IsNullOrEmpty(appInfo.Rel_Code4))
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code4);
                    }
                    
                    if (!string.IsNullOrEmpty(appInfo.Rel_Code5))
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code5);
                    }
                    
                    if (!string.IsNullOrEmpty(appInfo.Rel_Code6))
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code6);
                    }
                    
                    if (!string.IsNullOrEmpty(appInfo.Rel_Code7))
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code7);
                    }

                    if (!string.IsNullOrEmpty(appInfo.Rel_Code8))
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code8);
                    }
                }
                else
                {
                    // Slots are compared by position, so a strategy of A1, B2 and C3 with A1
                    // posted in slot one returns B2 and C3. An empty strategy slot is never
                    // returned.
                    GetReleaseInfoPO.BAPIRLCOPO appInfo = releaseFinal[0];

                    if (appInfo.Rel_Code1 != string.Empty && releaseAlreadyPosted.Rel_Code1 != appInfo.Rel_Code1)
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code1);
                    }

                    if (appInfo.Rel_Code2 != string.Empty && releaseAlreadyPosted.Rel_Code2 != appInfo.Rel_Code2)
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code2);
                    }
                    
                    if (appInfo.Rel_Code3 != string.Empty && releaseAlreadyPosted.Rel_Code3 != appInfo.Rel_Code3)
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code3);
                    }

                    if (appInfo.Rel_Code4 != string.Empty && releaseAlreadyPosted.Rel_Code4 != appInfo.Rel_Code4)
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code4);
                    }
                    
                    if (appInfo.Rel_Code5 != string.Empty && releaseAlreadyPosted.Rel_Code5 != appInfo.Rel_Code5)
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code5);
                    }
                    
                    if (appInfo.Rel_Code6 != string.Empty && releaseAlreadyPosted.Rel_Code6 != appInfo.Rel_Code6)
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code6);
                    }
                    
                    if (appInfo.Rel_Code7 != string.Empty && releaseAlreadyPosted.Rel_Code7 != appInfo.Rel_Code7)
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code7);
                    }

                    if (appInfo.Rel_Code8 != string.Empty && releaseAlreadyPosted.Rel_Code8 != appInfo.Rel_Code8)
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code8);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.ErrorException(ex.Message, ex);
                return new List<string>();
            }
            finally
            {
                SAP.Connector.Connection.ReturnConnection(poRelInfo.Connection);
            }

            return outstandingRelCodes;
        }

        /// <summary>
        /// Returns true when nothing has been released yet, that is when releaseAlreadyPosted is null or
        /// has an empty order number, and false once any release exists. A failed lookup also
        /// returns false.
        /// </summary>
        public bool AnyApprovalStepsCompleted()
        {
            GetReleaseInfoPO.BAPIRLGNPO generalReleaseInfo = null;
            GetReleaseInfoPO.BAPIRLCOPOTable releaseFinal;
            GetReleaseInfoPO.BAPIRLCOPO releasePrerequisites = null;
            GetReleaseInfoPO.BAPIRLCOPO releaseAlreadyPosted = null;
            GetReleaseInfoPO.GetReleaseInfoPO poRelInfo = new GetReleaseInfoPO.GetReleaseInfoPO();

            try
            {
                releaseFinal = new GetReleaseInfoPO.BAPIRLCOPOTable();
                GetReleaseInfoPO.BAPIRETURNTable returnMessage = new GetReleaseInfoPO.BAPIRETURNTable();

                poRelInfo.Connection = SAPSettings.MasterConnection;
                poRelInfo.Bapi_Po_Getrelinfo(string.Empty, Header.Po_Number, ref generalReleaseInfo, ref releaseAlreadyPosted, ref releasePrerequisites, ref releaseFinal, ref returnMessage);

                // An empty order number in the posted structure is treated the same as having no
                // posted structure at all.
                if (releaseAlreadyPosted is null || releaseAlreadyPosted.Po_Number == string.Empty)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                logger.ErrorException(ex.Message, ex);
                // A failed lookup is logged, and false is returned.
                return false;
            }
            finally
            {
                SAP.Connector.Connection.ReturnConnection(poRelInfo.Connection);
            }
        }


        /// <summary>
        /// Get response code which requires this PO to be approved by more users
        /// </summary>
        /// <returns></returns>
        public List<string> GetNextReleaseCodes()
        {
            List<string> outstandingRelCodes = new List<string>();
            GetReleaseInfoPO.BAPIRLGNPO generalReleaseInfo = null;
            GetReleaseInfoPO.BAPIRLCOPOTable releaseFinal;
            GetReleaseInfoPO.BAPIRLCOPO releasePrerequisites = null;
            GetReleaseInfoPO.BAPIRLCOPO releaseAlreadyPosted = null;
            GetReleaseInfoPO.GetReleaseInfoPO poRelInfo = new GetReleaseInfoPO.GetReleaseInfoPO();

            try
            {
                releaseFinal = new GetReleaseInfoPO.BAPIRLCOPOTable();
                GetReleaseInfoPO.BAPIRETURNTable returnMessage = new GetReleaseInfoPO.BAPIRETURNTable();

                poRelInfo.Connection = SAPSettings.MasterConnection;
                poRelInfo.Bapi_Po_Getrelinfo(string.Empty, Header.Po_Number, ref generalReleaseInfo, ref releaseAlreadyPosted, ref releasePrerequisites, ref releaseFinal, ref returnMessage);

                // nothing released yet, so the first release code is next
                if (releaseAlreadyPosted is null && !(releaseFinal is null) && releaseFinal.Count > 0)
                {
                    // With nothing posted, the first strategy slot alone is returned as the next
                    // code.
                    GetReleaseInfoPO.BAPIRLCOPO appInfo = releaseFinal[0];        
                    outstandingRelCodes.Add(appInfo.Rel_Code1);
                }
                else
                {
                    GetReleaseInfoPO.BAPIRLCOPO appInfo = releaseFinal[0];

                    // The else-if chain stops at the first slot whose strategy code is set but not
                    // yet posted, so at most one code is returned: a strategy of A1, B2 and C3
                    // with A1 posted gives B2 only.
                    if (appInfo.Rel_Code1 != string.Empty && releaseAlreadyPosted.Rel_Code1 != appInfo.Rel_Code1 && outstandingRelCodes.Count == 0)
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code1);
                    }
                    else if (appInfo.Rel_Code2 != string.Empty && releaseAlreadyPosted.Rel_Code2 != appInfo.Rel_Code2 && outstandingRelCodes.Count == 0)
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code2);
                    }
                    else if (appInfo.Rel_Code3 != string.Empty && releaseAlreadyPosted.Rel_Code3 != appInfo.Rel_Code3 && outstandingRelCodes.Count == 0)
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code3);
                    }
                    else if (appInfo.Rel_Code4 != string.Empty && releaseAlreadyPosted.Rel_Code4 != appInfo.Rel_Code4 && outstandingRelCodes.Count == 0)
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code4);
                    }
                    else if (appInfo.Rel_Code5 != string.Empty && releaseAlreadyPosted.Rel_Code5 != appInfo.Rel_Code5 && outstandingRelCodes.Count == 0)
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code5);
                    }
                    else if (appInfo.Rel_Code6 != string.Empty && releaseAlreadyPosted.Rel_Code6 != appInfo.Rel_Code6 && outstandingRelCodes.Count == 0)
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code6);
                    }
                    else if (appInfo.Rel_Code7 != string.Empty && releaseAlreadyPosted.Rel_Code7 != appInfo.Rel_Code7 && outstandingRelCodes.Count == 0)
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code7);
                    }
                    else if (appInfo.Rel_Code8 != string.Empty && releaseAlreadyPosted.Rel_Code8 != appInfo.Rel_Code8 && outstandingRelCodes.Count == 0)
                    {
                        outstandingRelCodes.Add(appInfo.Rel_Code8);
                    }
                }

                // if empty get all release codes
                if (outstandingRelCodes.Count == 0)
                {
                    // An empty result falls back to GetReleaseCodes, which makes its own lookup
                    // and returns its own connection.
                    outstandingRelCodes = GetReleaseCodes();
                }
            }
            catch (Exception ex)
            {
                logger.ErrorException(ex.Message, ex);
                // Any exception, including an empty strategy table or no posted structure in the
                // else branch, is logged and yields an empty list.
                return new List<string>();
            }
            finally
            {
                SAP.Connector.Connection.ReturnConnection(poRelInfo.Connection);
            }

            return outstandingRelCodes;
        }

        /// <summary>
        /// Reads the order's row from table EKKO through RFC_READ_TABLE, with fields EBELN and
        /// PROCSTAT separated by "|", and compares the PROCSTAT value with the configured rejected
        /// code.
        /// </summary>
        private bool IsRejectedInSAP()
        {
            bool value = false;

            ReadTable poData = new ReadTable();
            poData.Connection = SAPSettings.MasterConnection;

            SAPConnectorCommon.RFC_DB_FLDTable fields = new RFC_DB_FLDTable();
            fields.Add(fld("EBELN", 0, 0));

            //field list
            fields.Add(fld("PROCSTAT", 0, 0));

            //where clausel
            string whereClausel = "EBELN in ('" + (Header.Po_Number ?? string.Empty).Replace("'", "''") + "')";

            RFC_DB_OPTTable options = new RFC_DB_OPTTable();
            options.Add(new RFC_DB_OPT());
            options[0].Text = whereClausel;

            TAB512Table data = new TAB512Table();
            poData.Rfc_Read_Table("|", string.Empty, "EKKO", 0, 0, ref data, ref fields, ref options);
            SAP.Connector.Connection.ReturnConnection(poData.Connection);

            // An order with no row throws rather than returning false, so callers get an exception
            // for an unknown order number.
            if (data is null || data.Count == 0)
            {
                throw new Exception("This Purchase Order ("+ Header.Po_Number + ") was not found in the system");
            }

            // Column 0 holds EBELN and column 1 holds PROCSTAT, following the order in which the
            // fields were added above.
            string[] columns = data[0].Wa.Split('|');

            value = (columns[1] == SystemSetting.GetSetting(SystemSetting.SettingKey.ProcStatRejectedCode));

            return value;
        }

        /// <summary>
        /// Rejects a purchase order
        /// </summary>
        /// <param name="workflowItemId">Workflow item identifier</param>
        /// <param name="response">Response from SAP</param>
        /// <returns>boolean flag indicating success or failure</returns>
        public bool RejectPurchaseOrder(string workflowItemId, out List<ValidationMsg> response, string username, string pwd, string firstName, string lastName, int userId, SAPSettings.AuthMethod approveMethod, HttpRequest request, CacheEngineBase.Channel channel, string comments)
        {
            // The out list is created first so every return path hands back a list.
            response = new List<ValidationMsg>();

            Log logObj = new Log();

            // check that PO has not been rejected elsewhere
            if (IsPOApprovedInSAP())
            {
                // The checks run in this order: already approved, already rejected, then the
                // comment rule. Each failure adds one error message and returns false before the
                // reject function is called.
                response.Add(
                            new ValidationMsg("Reject Purchase Order",
                                                                        EventLogEntryType.Error,
                                                                        "This Purchase Order is already approved.")
                                                            );

                return false;
            }

            if (IsRejectedInSAP())
            {
                response.Add(
                            new ValidationMsg("Reject Purchase Order",
                                                                        EventLogEntryType.Error,
                                                                        "This Purchase Order is already rejected.")
                                                            );

                return false;
            }



            // Whether a comment is required comes from the user's work item; when it is, a null or
            // empty comment fails.
            if (UserQueue.GetByWorkItem(workflowItemId, userId).RejectionCommentsRequired && string.IsNullOrEmpty(comments))
            {
                response.Add(
                            new ValidationMsg("Reject Purchase Order",
                                                                        EventLogEntryType.Error,
                                                                        "Comments are mandatory when rejecting.")
                                                            );

                return false;
            }

            try
            {
                // The reject function runs under the acting user's credentials, built in the same
                // way as for approval.
                string connectionString = new SAPSettings().GetAuthorisationConnectionString(approveMethod, username, pwd, request);

                po_reject.po_reject poReject = new po_reject.po_reject(connectionString);
                po_reject.BAPIRET2 returnResponse = new po_reject.BAPIRET2();
                po_reject.TLINE_T itemTable = new po_reject.TLINE_T();
                poReject.Z_10ss_Po_Reject(Header.Po_Number, ref returnResponse, ref itemTable);

                // Only an E type in the returned structure counts as failure; the comment update
                // and work item removal are then skipped.
                if (returnResponse.Type == "E")
                {
                    response.Add(
                                new ValidationMsg("Reject Purchase Order",
                                                                            EventLogEntryType.Error,
                                                                            returnResponse.Message)
                                                                );

                    logger.Log(LogLevel.Error, "( " + returnResponse.Id + " ) - " + returnResponse.Message);
                    return false;
                }

                // The rejection stands in SAP either way. When the comment could not be saved, the
                // messages of the header update are kept and the call reports failure.
                bool commentSaved = UpdatePurchaseOrder(username, firstName + " " + lastName, comments, false, string.Empty, string.Empty, ref response, approveMethod, username, pwd, request);

                // The rejection email goes out without a release check, because isApproved is
                // false.
                SendConfirmationEmail(false, firstName, lastName, comments, false);

                // The work item is removed and the rejection logged even when the comment could
                // not be saved.
                UserQueue.RemoveWorkItem(workflowItemId, userId);

                logObj.LogRejection(Header.Po_Number, string.Empty, username, firstName, lastName, channel.ToString(), approveMethod, comments);

                if (commentSaved)
                {
                    // On success the list is cleared so the caller receives an empty response.
                    response.Clear();
                }

                return commentSaved;
            }
            catch (SAP.Connector.RfcCommunicationException ex)
            {
                // Exceptions from any step in the try end up in these catches and return false.
                // This includes the email, queue removal and logging that run after SAP accepted
                // the rejection, so the order may already be rejected.
                response.Add(
                            new ValidationMsg("Reject Purchase Order",
                                                                        EventLogEntryType.Error,
                                                                        "Cannot connect to SAP. Please check your network and connection settings.")
                                                            );

                logger.ErrorException(ex.Message, ex);

                return false;
            }
            catch (SAP.Connector.RfcLogonException ex)
            {
                response.Add(
                            new ValidationMsg("Reject Purchase Order",
                                                                        EventLogEntryType.Error,
                                                                        "Logon Exception: " + ex.Message)
                                                            );

                logger.ErrorException(ex.Message, ex);

                return false;
            }
            catch (SAP.Connector.RfcAbapException ex)
            {
                string message = ("An ABAP exception occurred - " + ex.Message) == string.Empty ? "Unknown Error" : ex.Message;

                response.Add(
                            new ValidationMsg("Reject Purchase Order",
                                                                        EventLogEntryType.Error,
                                                                        message)
                                                            );

                // ABAP exceptions are logged at Info level here, unlike the other catches.
                logger.Info(ex.Message, (object)ex);

                return false;
            }
            catch (Exception ex)
            {
                string message = "Exception - " + ex.Message;

                response.Add(
                            new ValidationMsg("Reject Purchase Order",
                                                                        EventLogEntryType.Error,
                                                                        message)
                                                            );

                logger.ErrorException(message, ex);

                return false;
            }
        }

        /// <summary>
        /// Although declared last, this static logger is initialised before any instance is built,
        /// so LoadPODetails can log from inside the constructor.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
