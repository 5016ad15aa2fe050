/*
 * Loads one purchase requisition, or one line item of it, from SAP through the requisition detail
 * BAPI, and exposes the returned tables with lookup helpers. The requisition number sets the mode:
 * ten characters or fewer means the whole requisition, and anything longer means the last five
 * characters name one item. Pending release codes come from the release info BAPI. They are
 * matched against release steps read from table T16FS, which are cached for all instances, and
 * against rejection indicators read from EBAN. The approve and reject methods check the user's
 * queue first. They then post to SAP on a connection built from the caller's credentials, log the
 * result, refresh the queue and may email the creator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Common.Utility;
using System.Web;
using BLayer;
using BLayerCommon;
using NLog;
using SAP.Connector;
using SAPConnectorCommon;

namespace ExpressApproval.BLayer.Helper
{
    /// <summary>
    /// Each instance is built for one requisition number and keeps it in PRNumber. The release step
    /// list is static and shared by every instance, while the rejected-item cache and the header
    /// text belong to the instance.
    /// </summary>
    public class PurchaseRequisitionInfo : HelperBase
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// An empty value means not loaded yet. GetHeaderText fills it on first use, but an empty
        /// text from SAP looks the same as unloaded, so it is asked for again on every call while
        /// it stays empty.
        /// </summary>
        private string HeaderText = string.Empty;
        /// <summary>
        /// Shared by all instances and threads. It stays null until GetReleaseStepsList first runs,
        /// and after that it is replaced whole on each reload, never changed in place.
        /// </summary>
        private static List<ReleaseStep> ReleaseStepList;
        /// <summary>
        /// Taken only by GetReleaseStepsList, so that one reload of the step list runs at a time.
        /// </summary>
        private static readonly object ReleaseStepListLock = new object();
        /// <summary>
        /// Null until IsRejectedInSAP first runs. After that it holds the item numbers whose
        /// rejection indicator matched the configured code.
        /// </summary>
        private List<string> RejectedItems;

        /// <summary>
        /// Stamped at type load, but it has no effect until ReleaseStepList is set, because the
        /// cache check also needs a non-null list.
        /// </summary>
        private static DateTime ReleaseStepListTime = DateTime.Now;

        /// <summary>
        /// Calls SAP at once, so building an instance costs a round trip and throws if the call
        /// itself fails. The returned tables end up in the properties below, and for a line item
        /// number Items keeps only that item.
        /// </summary>
        public PurchaseRequisitionInfo(string prNumber, bool userDecisionSupported)
        {
            // With one-step approval on and no per-user decision, an item-level number such as
            // 001000123400010 is cut to its first ten characters, 0010001234. That turns the
            // instance into a header-level one, and prNumber must then be at least ten characters
            // long or Substring throws.
            if (!userDecisionSupported && SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.PROneStepApproval))
            {
                prNumber = prNumber.Substring(0, 10);
            }

            // Reads use the shared master connection, which has to go back to the pool once the
            // call is done.
            GetDetails.GetDetails sapRfc = new GetDetails.GetDetails();
            sapRfc.Connection = SAPSettings.MasterConnection;

            // Each table starts empty and is passed by ref so the proxy can fill it.
            GetDetails.BAPIEBKNTable Account = new GetDetails.BAPIEBKNTable();
            GetDetails.BAPIESUCTable ContractLimit = new GetDetails.BAPIESUCTable();
            GetDetails.BAPIEBANTable Items = new GetDetails.BAPIEBANTable();
            GetDetails.BAPIESUHTable Limits = new GetDetails.BAPIESUHTable();
            GetDetails.BAPIESLLTable Services = new GetDetails.BAPIESLLTable();
            GetDetails.BAPIESLLTXTable ServiceText = new GetDetails.BAPIESLLTXTable();
            GetDetails.BAPIESKLTable AcctAssignment = new GetDetails.BAPIESKLTable();
            GetDetails.BAPIEBANTXTable Text = new GetDetails.BAPIEBANTXTable();
            GetDetails.BAPIRETURNTable Return = new GetDetails.BAPIRETURNTable();

            try
            {
                sapRfc.Bapi_Requisition_Getdetail("X", "X", prNumber, "X", "X", ref Account, ref ContractLimit, ref Items, ref Limits, ref Services, ref ServiceText, ref AcctAssignment, ref Text, ref Return);
            }
            finally
            {
                // The pooled connection goes back as soon as the call returns or throws. The
                // tables are already filled, so nothing below needs it.
                Connection.ReturnConnection(sapRfc.Connection);
            }

            // Entries typed E or A are not raised. Each one gets the requisition number put in
            // front and is logged as a warning, and construction goes on with whatever the tables
            // hold.
            foreach (GetDetails.BAPIRETURN br in Return)
            {
                if (br.Type == "E" || br.Type == "A")
                {
                    br.Message = string.Format("[PR: {0} - {1}", prNumber, br.Message);
                    logger.Warn(br.Message);
                }
            }

            // PRNumber must be set before IsHeaderLevelApproval and LineItemNo are read below,
            // because both are computed from it.
            PRNumber = prNumber;

            if (IsHeaderLevelApproval)
            {
                this.Items = Items;
            }
            else
            {
                // Only the row whose Preq_Item equals the five-character suffix is kept, wrapped
                // in a new table. If no row matches, Items is never assigned and stays null.
                foreach (GetDetails.BAPIEBAN item in Items)
                {
                    if (item.Preq_Item == LineItemNo)
                    {
                        GetDetails.BAPIEBANTable tbl = new GetDetails.BAPIEBANTable();
                        tbl.Add(item);
                        this.Items = tbl;
                    }
                }
            }

            // The other tables are kept whole even for a single item. The lookup methods below
            // pick their rows by Preq_Item.
            this.Account = Account;
            this.ContractLimit = ContractLimit;
            this.Limits = Limits;
            this.Services = Services;
            this.ServiceText = ServiceText;
            this.AcctAssignment = AcctAssignment;
            this.Text = Text;

            // Change records are requested for object class BANF, keyed by the number without its
            // item suffix, only when the GetCDPosInfo setting is on.
            if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.GetCDPosInfo))
                GetChanges("BANF", PRNumberShort);

        }

        /// <summary>
        /// Reads the rejection indicator for every item of the requisition in a single table read.
        /// It caches the item numbers whose indicator equals the configured ProcStatRejectedCode. The
        /// cache belongs to the instance and is filled from the first number passed, so later calls
        /// only look up the item.
        /// </summary>
        private bool IsRejectedInSAP(string PRNumber, string item)
        {
            if (RejectedItems == null)
            {
                RejectedItems = new List<string>();

                bool IsRejectedSAP = false;

                ReadTable sapRfc = new ReadTable();
                sapRfc.Connection = SAPSettings.MasterConnection;

                RFC_DB_FLDTable Fields = new RFC_DB_FLDTable();
                // The field order fixes the split positions used below: 0 is the requisition, 1
                // the item and 2 the indicator.
                Fields.Add(fld("BANFN", 0, 0));
                Fields.Add(fld("BNFPO", 0, 0));
                Fields.Add(fld("BANPR", 0, 0));

                // Single quotes in the number are doubled so the value stays inside the quoted
                // literal of the WHERE text. A null number gives an empty literal.
                string PRFilter = "BANFN in ('" + PRNumber?.Replace("'", "''") + "')";

                RFC_DB_OPTTable Options = new RFC_DB_OPTTable();
                Options.Add(new RFC_DB_OPT());
                Options[0].Text = PRFilter;

                TAB512Table Data = new TAB512Table();


                try
                {
                    // The pipe separates the three fields in each Wa line. A skip of zero and a
                    // row count of zero ask for every matching row.
                    sapRfc.Rfc_Read_Table("|", "", "EBAN", 0, 0, ref Data, ref Fields, ref Options);
                }
                finally
                {
                    Connection.ReturnConnection(sapRfc.Connection);
                }

                // RejectedItems was already set to an empty list, so after this throw a later call
                // on the same instance skips the read and returns false.
                if (Data == null || Data.Count == 0)
                    throw new Exception("This Purchase Requisition (" + PRNumber + ") was not found in the system");

                string[] rowSplit;
                foreach (TAB512 row in Data)
                {
                    rowSplit = row.Wa.Split('|');
                    // The configured code is read for every row, and an item is added only when
                    // its indicator is an exact string match.
                    IsRejectedSAP = rowSplit[2] == SystemSetting.GetSetting(SystemSetting.SettingKey.ProcStatRejectedCode);
                    if (IsRejectedSAP)
                    {
                        RejectedItems.Add(rowSplit[1]);
                    }
                }
            }

            // The item is compared as an exact string, so the caller must pass it in the same form
            // as the BNFPO value in the read rows.
            return RejectedItems.Contains(item);
        }

        /// <summary>
        /// Collects everyone who changed field FRGZU on this item. Change records are keyed by
        /// client, PRNumberShort and item number joined together. Each user appears once, and a user
        /// without a profile gets a placeholder named "Unknown" with the user name in brackets.
        /// </summary>
        public List<SAPUserProfile> GetApprovedByList(string lineItemNo)
        {
            List<SAPUserProfile> list = new List<SAPUserProfile>();
            SAPUser user = new SAPUser();
            // Works as a set of the user names already listed, so a user who changed the field
            // several times appears once, at the position of that user's first change.
            Hashtable items = new Hashtable();
            SAPUserProfile profile;
            foreach (ChangePos ch in ChangesInfo)
            {
                // The key is client, short number and the given item number joined with no
                // separator, so the item number must match the stored key's item part character
                // for character.
                if (ch.TableKey == SAPSettings.Client + PRNumberShort + lineItemNo && ch.FieldName == "FRGZU" && !items.ContainsKey(ch.SAPUserName))
                {
                    profile = new SAPUserProfile();
                    if (!user.GetProfile(ch.SAPUserName, out profile))
                    {
                        profile = new SAPUserProfile();
                        profile.FirstName = "Unknown";
                        profile.LastName = "(" + ch.SAPUserName + ")";
                        profile.UserName = ch.SAPUserName;
                    }

                    if (!items.ContainsKey(ch.SAPUserName))
                    {
                        items.Add(ch.SAPUserName, ch.SAPUserName);
                        list.Add(profile);
                    }
                }
            }

            // An empty list when no change record matches, never null.
            return list;
        }

        /// <summary>
        /// Releases each item|code pair in releaseCodes through the line release BAPI, working in
        /// passes. Each pass walks the pairs not yet done. A pair that returns errors is tried
        /// again on the next pass, but only if the previous pass released, or found already
        /// released, at least one pair. Success reports the last pair attempted, and response holds
        /// only the last pass's messages.
        /// </summary>
        public bool ApprovePurchaseReq(string workflowItemId, ref List<ValidationMsg> response, string username, string pwd, UserProfile.tblUserRow userDetails, SAPSettings.AuthMethod approveMethod, HttpRequest request, CacheEngineBase.Channel channel, string comments, List<string> releaseCodes)
        {
            // With an empty releaseCodes list the single pass does nothing and Success stays true,
            // so the queue refresh and the creator email still run.
            bool Success = true;
            Log log = new Log();

            // Both proxies get a connection string built from the caller's name, password, auth
            // method and request. The finally block closes and disposes both.
            ReleasePR.ReleasePR SAPrfc = new ReleasePR.ReleasePR(new SAPSettings().GetAuthorisationConnectionString(approveMethod, username, pwd, request));
            ReleaseLine.ReleaseLine SAPrfcRel = new ReleaseLine.ReleaseLine(new SAPSettings().GetAuthorisationConnectionString(approveMethod, username, pwd, request));
            // Counts pairs finished in any pass, including pairs SAP reported as already released.
            // The loop ends when this reaches releaseCodes.Count.
            long lineItemApproved = 0;
            // Set when a pass finishes at least one pair. A pass that finishes none ends the loop,
            // so pairs that keep failing are not retried endlessly.
            bool stillreleasing;
            // Holds whole item|code strings, so one item with two codes is tracked as two separate
            // entries.
            List<string> releasedItems = new List<string>();
            string itemNo, releaseCode;
            bool lineIsAlreadyReleased;
            try
            {
                // Trace with pairs X and Y. In pass one X returns an E entry and Y releases, so
                // lineItemApproved is 1 and stillreleasing is true. Pass two retries only X. If X
                // fails again nothing finishes, the loop ends and the call returns false with X's
                // messages.
                do
                {
                    stillreleasing = false;
                    // Cleared at the start of each pass, so messages from an earlier pass do not
                    // survive into the result.
                    response.Clear();
                    foreach (string release in releaseCodes)
                    {
                        // Each entry must contain a pipe. Without one, the index throws outside
                        // the inner try, and the exception reaches the caller after the finally
                        // closes the connections.
                        itemNo = release.Split('|')[0];
                        releaseCode = release.Split('|')[1];

                        // The queue is checked before every pair. If the item left the queue
                        // before anything was released, the call fails. If it left after at least
                        // one release, earlier messages are dropped and the call succeeds. Setting
                        // lineItemApproved to Count and breaking ends both loops.
                        if (!UserQueue.IsWorkflowItemInQueue(workflowItemId, userDetails.UserId, true))
                        {
                            if (lineItemApproved == 0)
                            {
                                Success = false;
                                response.Add(new ValidationMsg("ApprovePurchaseReq", System.Diagnostics.EventLogEntryType.Error, "This Purchase Requisition is no longer in your queue."));
                            }
                            else
                            {
                                response.Clear();
                                Success = true;
                            }
                            lineItemApproved = releaseCodes.Count;
                            break;
                        }

                        // Pairs finished in an earlier pass are skipped, so each pair is posted at
                        // most once while it is still pending.
                        if (!releasedItems.Contains(release))
                        {
                            lineIsAlreadyReleased = false;

                            ReleaseLine.BAPIRETURNTable returnTblRelease = new ReleaseLine.BAPIRETURNTable();
                            try
                            {
                                // Posts one code for one item against PRNumber as stored,
                                // including any item suffix. Both out values are discarded.
                                SAPrfcRel.Bapi_Requisition_Release(itemNo, string.Empty, PRNumber, releaseCode, string.Empty, out _, out _, ref returnTblRelease);
                                // Set before the return table is read, and any E entry below turns
                                // it false again.
                                Success = true;
                            }
                            catch (RfcCommunicationException ex)
                            {
                                response.Add(new ValidationMsg("ApprovePurchaseReq", System.Diagnostics.EventLogEntryType.Error, "Cannot connect to SAP. Please check your network and connection settings."));
                                logger.Error("Cannot connect to SAP. Please check your network and connection settings.", ex);
                                Success = false;
                                return false;
                            }
                            catch (RfcLogonException ex)
                            {
                                response.Add(new ValidationMsg("ApprovePurchaseReq", System.Diagnostics.EventLogEntryType.Error, "Login error - " + ex.Message));
                                logger.Error("Login error - " + ex.Message, ex);
                                Success = false;
                                return false;
                            }
                            catch (RfcAbapException ex)
                            {
                                string errMessage;
                                // Known ABAP exception names are mapped to readable text, and any
                                // other name is shown after a generic prefix.
                                if (ex.Message == "ENQUEUE_FAIL")
                                    errMessage = "This Purchase Requistion is blocked. (ENQUEUE_FAIL).";
                                else if (ex.Message == "AUTHORITY_CHECK_FAIL")
                                    errMessage = "No Authorization to Release (AUTHORITY_CHECK_FAIL).";
                                else if (ex.Message == "DOCUMENT_NOT_FOUND")
                                    errMessage = "Purchase Requisition not found (DOCUMENT_NOT_FOUND).";
                                else if (ex.Message == "PREREQUISITE_FAIL")
                                    errMessage = "Release Prerequisite Not Satisfied (PREREQUISITE_FAIL).";
                                else if (ex.Message == "RELEASE_ALREADY_POSTED")
                                    errMessage = "Release Already Effected (RELEASE_ALREADY_POSTED).";
                                else if (ex.Message == "RESPONSIBILITY_FAIL")
                                    errMessage = "Responsibility for Release Missing (RESPONSIBILITY_FAIL).";
                                else
                                    errMessage = "An ABAP exception occurred - " + ex.Message;

                                response.Add(new ValidationMsg("ApproveReq", System.Diagnostics.EventLogEntryType.Error, errMessage));
                                logger.Error(errMessage, ex);
                                Success = false;
                                return false;
                            }
                            catch (Exception ex)
                            {
                                response.Add(new ValidationMsg("ApproveReq", System.Diagnostics.EventLogEntryType.Error, ex.Message));
                                logger.Error(ex.Message, ex);
                                Success = false;
                                return false;
                            }

                            // Only entries typed E count. ME103 marks the pair as already released
                            // instead of adding a message. Every E entry, ME103 included, sets
                            // Success to false.
                            foreach (ReleaseLine.BAPIRETURN returnMessage in returnTblRelease)
                            {
                                if (returnMessage.Type == "E")
                                {
                                    switch (returnMessage.Code)
                                    {
                                        case "ME103":
                                            lineIsAlreadyReleased = true;
                                            break;
                                        default:
                                            response.Add(new ValidationMsg("Approval Requisition", System.Diagnostics.EventLogEntryType.Error, returnMessage.Message));
                                            break;
                                    }
                                    Success = false;
                                }
                            }

                            // A pair counts as done when it was released or SAP answered ME103.
                            // Only a real release is written to the info log and the approval log.
                            if (Success || lineIsAlreadyReleased)
                            {
                                releasedItems.Add(release);
                                if (Success)
                                {
                                    logger.Info("Purchase Requisition - " + this.PRNumber + itemNo + " approved with Release Code - " + releaseCode);
                                    log.LogApproval(PRNumberShort, itemNo, string.Empty, releaseCode, userDetails.UserName, userDetails.FirstName, userDetails.LastName, channel.ToString(), approveMethod, comments);
                                    // Clearing here also drops messages from pairs that failed
                                    // earlier in the same pass.
                                    response.Clear();
                                }
                                // An entry already released is done as well, so it does not fail the
                                // call when it is the last one handled.
                                Success = true;
                                stillreleasing = true;
                                lineItemApproved++;
                            }

                        }

                    }
                } while (lineItemApproved < releaseCodes.Count && stillreleasing != false);

                // The queue refresh and confirmation email run only when the last attempt released its
                // code or found it already released.
                if (Success)
                {
                    UserQueue.GetUsersQueue(userDetails.UserId, true);

                    // The creator email gets true as its last argument. RejectPurchaseReq calls
                    // the same method with false.
                    if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SendNotificationToCreator))
                    {
                        Email email = new Email();
                        email.SendPurchaseRequisitionCreatorConfirmationEmail(userDetails.FirstName, userDetails.LastName, this, comments, true);
                    }

                }
            }
            finally
            {
                // Runs on every path, including the early returns from the catch blocks inside the
                // loop.
                SAPrfc.Connection.Close();
                SAPrfc.Dispose();

                SAPrfcRel.Connection.Close();
                SAPrfcRel.Dispose();
            }

            return Success;
        }

        /// <summary>
        /// Releases one code for the whole requisition through the general release BAPI instead of
        /// per item. It fails on the first E entry, which is not logged, or on any exception. On
        /// success it writes an approval log entry with an empty item, clears response, refreshes
        /// the queue and may email the creator.
        /// </summary>
        public bool ApproveOverallPurchaseReq(string workflowItemId, ref List<ValidationMsg> response, string username, string pwd, UserProfile.tblUserRow userDetails, SAPSettings.AuthMethod approveMethod, HttpRequest request, CacheEngineBase.Channel channel, string comments, string releaseCode)
        {
            Log log = new Log();

            ReleasePR.ReleasePR SAPrfc = new ReleasePR.ReleasePR(new SAPSettings().GetAuthorisationConnectionString(approveMethod, username, pwd, request));

            // This check comes before the try, so the proxy is closed and disposed here by hand;
            // the finally below covers only the try.
            if (!UserQueue.IsWorkflowItemInQueue(workflowItemId, userDetails.UserId, true))
            {
                response.Add(new ValidationMsg("ApprovePurchaseReq", System.Diagnostics.EventLogEntryType.Error, "This Purchase Requisition is no longer in your queue."));
                SAPrfc.Connection.Close();
                SAPrfc.Dispose();
                return false;
            }

            try
            {
                ReleasePR.BAPIRETURNTable returnTbl = new ReleasePR.BAPIRETURNTable();
                // The number passed is PRNumber as stored, and both out values are discarded.
                SAPrfc.Bapi_Requisition_Release_Gen(string.Empty, PRNumber, releaseCode, out _, out _, ref returnTbl);

                foreach (ReleasePR.BAPIRETURN returnMessage in returnTbl)
                {
                    if (returnMessage.Type == "E")
                    {
                        response.Add(new ValidationMsg("Approval Overall Requisition", System.Diagnostics.EventLogEntryType.Error, returnMessage.Message));
                        // The finally still runs on this return. response is not cleared on entry,
                        // so any messages already in the caller's list stay beside the new one.
                        return false;
                    }
                }
            }
            catch (RfcCommunicationException ex)
            {
                response.Add(new ValidationMsg("ApproveOverallPurchaseReq", System.Diagnostics.EventLogEntryType.Error, "Cannot connect to SAP. Please check your network and connection settings."));
                logger.Error("Cannot connect to SAP. Please check your network and connection settings.", ex);
                return false;
            }
            catch (RfcLogonException ex)
            {
                response.Add(new ValidationMsg("ApproveOverallPurchaseReq", System.Diagnostics.EventLogEntryType.Error, "Login error - " + ex.Message));
                logger.Error("Login error - " + ex.Message, ex);
                return false;
            }
            catch (RfcAbapException ex)
            {
                string errMessage;
                if (ex.Message == "ENQUEUE_FAIL")
                    errMessage = "This Purchase Requistion is blocked. (ENQUEUE_FAIL).";
                else if (ex.Message == "AUTHORITY_CHECK_FAIL")
                    errMessage = "No Authorization to Release (AUTHORITY_CHECK_FAIL).";
                else if (ex.Message == "DOCUMENT_NOT_FOUND")
                    errMessage = "Purchase Requisition not found (DOCUMENT_NOT_FOUND).";
                else if (ex.Message == "PREREQUISITE_FAIL")
                    errMessage = "Release Prerequisite Not Satisfied (PREREQUISITE_FAIL).";
                else if (ex.Message == "RELEASE_ALREADY_POSTED")
                    errMessage = "Release Already Effected (RELEASE_ALREADY_POSTED).";
                else if (ex.Message == "RESPONSIBILITY_FAIL")
                    errMessage = "Responsibility for Release Missing (RESPONSIBILITY_FAIL).";
                else
                    errMessage = "An ABAP exception occurred - " + ex.Message;

                response.Add(new ValidationMsg("ApproveOverallPurchaseReq", System.Diagnostics.EventLogEntryType.Error, errMessage));
                logger.Error(errMessage, ex);
                return false;
            }
            catch (Exception ex)
            {
                response.Add(new ValidationMsg("ApproveOverallPurchaseReq", System.Diagnostics.EventLogEntryType.Error, ex.Message));
                logger.Error(ex.Message, ex);
                return false;
            }
            finally
            {
                SAPrfc.Connection.Close();
                SAPrfc.Dispose();
            }

            // Reached only when the try finishes with no E entry, and by this point the connection
            // is already closed.
            logger.Info("Purchase Requisition Overall release - " + this.PRNumber + " approved with Release Code - " + releaseCode);
            log.LogApproval(PRNumberShort, string.Empty, string.Empty, releaseCode, userDetails.UserName, userDetails.FirstName, userDetails.LastName, channel.ToString(), approveMethod, comments);
            response.Clear();

            UserQueue.GetUsersQueue(userDetails.UserId, true);

            if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SendNotificationToCreator))
            {
                Email email = new Email();
                email.SendPurchaseRequisitionCreatorConfirmationEmail(userDetails.FirstName, userDetails.LastName, this, comments, true);
            }

            return true;
        }

        /// <summary>
        /// Rejects the listed items in one call to a custom function and passes the configured
        /// ProcStatRejectedCode, the same code IsRejectedInSAP compares against. response is always
        /// a new list: false comes with at least one message and true with an empty list.
        /// </summary>
        public bool RejectPurchaseReq(string workflowItemId, out List<ValidationMsg> response, string username, string pwd, string firstName, string lastName, int userId, SAPSettings.AuthMethod approveMethod, HttpRequest request, CacheEngineBase.Channel channel, string comments, List<string> itemsToReject)
        {
            response = new List<ValidationMsg>();
            Log log = new Log();

            if (!UserQueue.IsWorkflowItemInQueue(workflowItemId, userId, true))
            {
                response.Add(new ValidationMsg("ApprovePurchaseReq", System.Diagnostics.EventLogEntryType.Error, "This Purchase Requisition is no longer in your queue."));
                return false;
            }

            // When the queue entry requires rejection comments, null or empty comments stop the
            // call before SAP is contacted.
            if (UserQueue.GetByWorkItem(workflowItemId, userId).RejectionCommentsRequired && string.IsNullOrEmpty(comments))
            {
                response.Add(new ValidationMsg("Reject Purchase Order", System.Diagnostics.EventLogEntryType.Error, "Comments are mandatory when rejecting."));
                return false;
            }

            // Declared outside the try so the finally can reach it. It stays null if building the
            // connection string or the proxy throws, which is why the finally checks for null.
            PR_REJECT.PR_REJECT myPR_REJECT = null;
            try
            {
                myPR_REJECT = new PR_REJECT.PR_REJECT(new SAPSettings().GetAuthorisationConnectionString(approveMethod, username, pwd, request));

                PR_REJECT.BAPIRET2_T Return = new PR_REJECT.BAPIRET2_T();
                PR_REJECT.Z10SS_TAB_PUR_REQ_REJECT itab_rej = new PR_REJECT.Z10SS_TAB_PUR_REQ_REJECT();
                foreach (string item in itemsToReject)
                {
                    PR_REJECT.Z10SS_STR_PUR_REQ_REJECT itab_rejItem = new PR_REJECT.Z10SS_STR_PUR_REQ_REJECT();
                    // Only the part before the first pipe is sent, so entries can be plain item
                    // numbers or item|code pairs; any code part is not sent.
                    string itemNo = item.Split('|')[0];
                    itab_rejItem.Preq_Item = itemNo;

                    itab_rej.Add(itab_rejItem);
                }
                // The rejection is posted for the short number, without item suffix, with all
                // items in one table.
                myPR_REJECT.Z_10ss_Preq_Item_Reject(SystemSetting.GetSetting(SystemSetting.SettingKey.ProcStatRejectedCode), PRNumberShort, itab_rej, ref Return);

                foreach (PR_REJECT.BAPIRET2 br in Return)
                {
                    // Each E entry adds one message. The message names this instance's LineItemNo,
                    // which is empty at header level, for every entry.
                    if (br.Type == "E")
                    {
                        response.Add(new ValidationMsg("Reject Purchase Requisition", System.Diagnostics.EventLogEntryType.Error, "Purchase Requisition '" + PRNumber + "', Line Item '" + LineItemNo + "' - " + br.Message));
                        logger.Log(LogLevel.Error, "( " + br.Id + " ) - " + br.Message);
                    }
                }

                // Any E entry fails the call, and entries of other types are not looked at.
                if (response.Count > 0)
                {
                    return false;
                }
            }
            catch (RfcCommunicationException ex)
            {
                response.Add(new ValidationMsg("Reject Purchase Requisition", System.Diagnostics.EventLogEntryType.Error, "Cannot connect to SAP. Please check your network and connection settings."));
                logger.ErrorException(ex.Message, ex);
                return false;
            }
            catch (RfcLogonException ex)
            {
                response.Add(new ValidationMsg("Reject Purchase Requisition", System.Diagnostics.EventLogEntryType.Error, "Logon Exception: " + ex.Message));
                logger.ErrorException(ex.Message, ex);
                return false;
            }
            catch (RfcAbapException ex)
            {
                // An empty ABAP exception name is shown as Unknown Error.
                string errMsg = "An ABAP exception occurred - " + (ex.Message == string.Empty ? "Unknown Error" : ex.Message);

                response.Add(new ValidationMsg("Reject Purchase Requisition", System.Diagnostics.EventLogEntryType.Error, errMsg));
                logger.Info(ex.Message, ex);
                return false;
            }
            catch (Exception ex)
            {
                string errMsg = "Exception - " + ex.Message;
                response.Add(new ValidationMsg("Reject Purchase Requisition", System.Diagnostics.EventLogEntryType.Error, errMsg));
                logger.ErrorException(errMsg, ex);
                return false;
            }
            finally
            {
                if (myPR_REJECT != null)
                {
                    myPR_REJECT.Connection.Close();
                    myPR_REJECT.Dispose();
                }
            }

            // One rejection log entry is written with this instance's LineItemNo, however many
            // items were rejected.
            log.LogRejection(PRNumberShort, LineItemNo, username, firstName, lastName, channel.ToString(), approveMethod, comments);
            response.Clear();

            if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SendNotificationToCreator))
            {
                Email email = new Email();
                email.SendPurchaseRequisitionCreatorConfirmationEmail(firstName, lastName, this, comments, false);
            }

            // Unlike in the approve methods, the queue refresh here runs after the email.
            UserQueue.GetUsersQueue(userId, true);

            return true;
        }

        /// <summary>
        /// Returns the distinct release codes still pending. If Release_Already_Posted is empty, every non-empty
        /// code in Release_Final is returned. Otherwise a code is returned when it differs from the code
        /// in the same slot of any Release_Already_Posted row. Example: Release_Final slots A1, B2 against Release_Already_Posted
        /// slots A1, empty give B2. Any exception gives an empty list, the same result as nothing
        /// pending.
        /// </summary>
        public List<string> GetReleaseCodes()
        {
            try
            {
                List<string> items = new List<string>();
                GetReleaseInfo.BAPIRLGNRQTable General_Release_Info = new GetReleaseInfo.BAPIRLGNRQTable();
                GetReleaseInfo.BAPIRLCORQTable Release_Final = new GetReleaseInfo.BAPIRLCORQTable();
                GetReleaseInfo.BAPIRLCORQTable Release_Prerequisites = new GetReleaseInfo.BAPIRLCORQTable();
                GetReleaseInfo.BAPIRLCORQTable Release_Already_Posted = new GetReleaseInfo.BAPIRLCORQTable();
                GetReleaseInfo.BAPIRETURNTable Return = new GetReleaseInfo.BAPIRETURNTable();

                GetReleaseInfo.GetReleaseInfo SAPrfc = new GetReleaseInfo.GetReleaseInfo();
                SAPrfc.Connection = SAPSettings.MasterConnection;
                try
                {
                    // The item passed is LineItemNo, which is empty for a header-level instance,
                    // and the number is PRNumber as stored.
                    SAPrfc.Bapi_Requisition_Getrelinfo(LineItemNo, PRNumber, string.Empty, ref General_Release_Info, ref Release_Already_Posted, ref Release_Final, ref Release_Prerequisites, ref Return);
                }
                finally
                {
                    Connection.ReturnConnection(SAPrfc.Connection);
                }

                // If both tables are empty, this branch is skipped and the loops below add
                // nothing, so the result is an empty list.
                if (Release_Already_Posted == null || Release_Already_Posted.Count == 0)
                {
                    if (Release_Final != null && Release_Final.Count > 0)
                    {
                        foreach (GetReleaseInfo.BAPIRLCORQ rs in Release_Final)
                        {
                            // Slots are scanned 1 to 8 in each row, so codes keep the order in
                            // which they are first seen.
                            if (!string.IsNullOrEmpty(rs.Rel_Code1) && !items.Contains(rs.Rel_Code1))
                                items.Add(rs.Rel_Code1);
                            if (!string.IsNullOrEmpty(rs.Rel_Code2) && !items.Contains(rs.Rel_Code2))
                                items.Add(rs.Rel_Code2);
                            if (!string.IsNullOrEmpty(rs.Rel_Code3) && !items.Contains(rs.Rel_Code3))
                                items.Add(rs.Rel_Code3);
                            if (!string.IsNullOrEmpty(rs.Rel_Code4) && !items.Contains(rs.Rel_Code4))
                                items.Add(rs.Rel_Code4);
                            if (!string.IsNullOrEmpty(rs.Rel_Code5) && !items.Contains(rs.Rel_Code5))
                                items.Add(rs.Rel_Code5);
                            if (!string.IsNullOrEmpty(rs.Rel_Code6) && !items.Contains(rs.Rel_Code6))
                                items.Add(rs.Rel_Code6);
                            if (!string.IsNullOrEmpty(rs.Rel_Code7) && !items.Contains(rs.Rel_Code7))
                                items.Add(rs.Rel_Code7);
                            if (!string.IsNullOrEmpty(rs.Rel_Code8) && !items.Contains(rs.Rel_Code8))
                                items.Add(rs.Rel_Code8);
                        }
                        return items;
                    }
                }
                // Every Release_Final row is compared with every Release_Already_Posted row slot by slot. Rows are
                // not matched by item here.
                foreach (GetReleaseInfo.BAPIRLCORQ ri in Release_Final)
                {
                    foreach (GetReleaseInfo.BAPIRLCORQ rs in Release_Already_Posted)
                    {
                        if (ri.Rel_Code1 != string.Empty && rs.Rel_Code1 != ri.Rel_Code1 && !items.Contains(ri.Rel_Code1))
                            items.Add(ri.Rel_Code1);
                        if (ri.Rel_Code2 != string.Empty && rs.Rel_Code2 != ri.Rel_Code2 && !items.Contains(ri.Rel_Code2))
                            items.Add(ri.Rel_Code2);
                        if (ri.Rel_Code3 != string.Empty && rs.Rel_Code3 != ri.Rel_Code3 && !items.Contains(ri.Rel_Code3))
                            items.Add(ri.Rel_Code3);
                        if (ri.Rel_Code4 != string.Empty && rs.Rel_Code4 != ri.Rel_Code4 && !items.Contains(ri.Rel_Code4))
                            items.Add(ri.Rel_Code4);
                        if (ri.Rel_Code5 != string.Empty && rs.Rel_Code5 != ri.Rel_Code5 && !items.Contains(ri.Rel_Code5))
                            items.Add(ri.Rel_Code5);
                        if (ri.Rel_Code6 != string.Empty && rs.Rel_Code6 != ri.Rel_Code6 && !items.Contains(ri.Rel_Code6))
                            items.Add(ri.Rel_Code6);
                        if (ri.Rel_Code7 != string.Empty && rs.Rel_Code7 != ri.Rel_Code7 && !items.Contains(ri.Rel_Code7))
                            items.Add(ri.Rel_Code7);
                        if (ri.Rel_Code8 != string.Empty && rs.Rel_Code8 != ri.Rel_Code8 && !items.Contains(ri.Rel_Code8))
                            items.Add(ri.Rel_Code8);
                    }
                }

                return items;
            }
            catch (Exception ex)
            {
                // The error is logged here and not passed on, so callers cannot tell a failure
                // from an empty result.
                logger.ErrorException(ex.Message, ex);
                return new List<string>();
            }
        }

        

        /// <summary>
        /// Builds one row per pending code per item, with columns LineItemNo, ReleaseCode,
        /// IsRejected and OverallApproval. A rejected item gets a single row with the literal code
        /// "Rejected". Any exception returns an empty table with these columns.
        /// </summary>
        public DataTable GetNextReleaseCodes()
        {
            DataTable tbl = new DataTable();
            tbl.Columns.Add("LineItemNo");
            tbl.Columns.Add("ReleaseCode");
            tbl.Columns.Add("IsRejected", typeof(bool));
            tbl.Columns.Add("OverallApproval", typeof(bool));

            GetReleaseInfo.BAPIRLGNRQTable General_Release_Info = new GetReleaseInfo.BAPIRLGNRQTable();
            GetReleaseInfo.BAPIRLCORQTable Release_Final = new GetReleaseInfo.BAPIRLCORQTable();
            GetReleaseInfo.BAPIRLCORQTable Release_Prerequisites = new GetReleaseInfo.BAPIRLCORQTable();
            GetReleaseInfo.BAPIRLCORQTable Release_Already_Posted = new GetReleaseInfo.BAPIRLCORQTable();
            GetReleaseInfo.BAPIRETURNTable Return = new GetReleaseInfo.BAPIRETURNTable();

            try
            {
                GetReleaseInfo.GetReleaseInfo SAPrfc = new GetReleaseInfo.GetReleaseInfo();
                SAPrfc.Connection = SAPSettings.MasterConnection;
                try
                {
                    SAPrfc.Bapi_Requisition_Getrelinfo(LineItemNo, PRNumber, string.Empty, ref General_Release_Info, ref Release_Already_Posted, ref Release_Final, ref Release_Prerequisites, ref Return);
                }
                finally
                {
                    Connection.ReturnConnection(SAPrfc.Connection);
                }

                // One pass per General_Release_Info row. Each row carries an item together with
                // its release group and strategy.
                foreach (GetReleaseInfo.BAPIRLGNRQ info in General_Release_Info)
                {
                    // The step is found in the shared eight-hour cache by group and strategy. If
                    // none matches, rs is null and the first read of rs.ReleaseGroup or
                    // rs.ReleaseCode1 throws, which the outer catch turns into an empty table.
                    ReleaseStep rs = GetReleaseStepsList().Find(delegate (ReleaseStep rs1)
                    {
                        return rs1.ReleaseGroup == info.Rel_Group && rs1.ReleaseStrategy == info.Rel_Strat;
                    });

                    // The short number is passed, so the first call reads every item of the
                    // requisition from EBAN and later rows reuse that read.
                    if (IsRejectedInSAP(PRNumberShort, info.Preq_Item))
                    {
                        DataRow r = tbl.NewRow();
                        r["LineItemNo"] = info.Preq_Item;
                        r["ReleaseCode"] = "Rejected";
                        r["IsRejected"] = true;
                        // OverallApproval comes from the lookup cache for the step's release
                        // group, so it is the same on every row of the item.
                        r["OverallApproval"] = LookupCacheReleaseCodes.HasOverallRelease(rs.ReleaseGroup);
                        tbl.Rows.Add(r);
                    }
                    else
                    {
                        // Rows are added once per matching Release_Final row, so an item with several
                        // such rows can appear more than once.
                        foreach (GetReleaseInfo.BAPIRLCORQ ri in Release_Final)
                        {
                            // Only Release_Final rows for the current item are used.
                            if (info.Preq_Item == ri.Preq_Item)
                            {
                                // With no Release_Already_Posted rows at all, the first code of the cached step
                                // is offered.
                                if (Release_Already_Posted == null || Release_Already_Posted.Count == 0)
                                {
                                    DataRow r = tbl.NewRow();
                                    r["LineItemNo"] = info.Preq_Item;
                                    r["ReleaseCode"] = rs.ReleaseCode1;
                                    r["IsRejected"] = false;
                                    r["OverallApproval"] = LookupCacheReleaseCodes.HasOverallRelease(rs.ReleaseGroup);
                                    tbl.Rows.Add(r);
                                }
                                else
                                {
                                    bool foundRelCode = false;
                                    // Example: Release_Final slots A1, B2, C3 against a
                                    // Release_Already_Posted row A1, B2, empty for the same item
                                    // add one row, with code C3.
                                    foreach (GetReleaseInfo.BAPIRLCORQ rs1 in Release_Already_Posted)
                                    {
                                        // Each matching Release_Already_Posted row adds its own
                                        // rows, so two such rows that both differ in one slot give
                                        // that code twice. Unlike GetReleaseCodes, nothing here
                                        // removes duplicates.
                                        if (rs1.Preq_Item == info.Preq_Item)
                                        {
                                            foundRelCode = true;

                                            // Same slot rule as GetReleaseCodes, but compared only
                                            // against Release_Already_Posted rows of the same item.
                                            if (rs1.Rel_Code1 != ri.Rel_Code1 && ri.Rel_Code1 != string.Empty)
                                            {
                                                DataRow r = tbl.NewRow();
                                                r["LineItemNo"] = info.Preq_Item;
                                                r["ReleaseCode"] = ri.Rel_Code1;
                                                r["IsRejected"] = false;
                                                r["OverallApproval"] = LookupCacheReleaseCodes.HasOverallRelease(rs.ReleaseGroup);
                                                tbl.Rows.Add(r);
                                            }
                                            if (rs1.Rel_Code2 != ri.Rel_Code2 && ri.Rel_Code2 != string.Empty)
                                            {
                                                DataRow r = tbl.NewRow();
                                                r["LineItemNo"] = info.Preq_Item;
                                                r["ReleaseCode"] = ri.Rel_Code2;
                                                r["IsRejected"] = false;
                                                r["OverallApproval"] = LookupCacheReleaseCodes.HasOverallRelease(rs.ReleaseGroup);
                                                tbl.Rows.Add(r);
                                            }
                                            if (rs1.Rel_Code3 != ri.Rel_Code3 && ri.Rel_Code3 != string.Empty)
                                            {
                                                DataRow r = tbl.NewRow();
                                                r["LineItemNo"] = info.Preq_Item;
                                                r["ReleaseCode"] = ri.Rel_Code3;
                                                r["IsRejected"] = false;
                                                r["OverallApproval"] = LookupCacheReleaseCodes.HasOverallRelease(rs.ReleaseGroup);
                                                tbl.Rows.Add(r);
                                            }
                                            if (rs1.Rel_Code4 != ri.Rel_Code4 && ri.Rel_Code4 != string.Empty)
                                            {
                                                DataRow r = tbl.NewRow();
                                                r["LineItemNo"] = info.Preq_Item;
                                                r["ReleaseCode"] = ri.Rel_Code4;
                                                r["IsRejected"] = false;
                                                r["OverallApproval"] = LookupCacheReleaseCodes.HasOverallRelease(rs.ReleaseGroup);
                                                tbl.Rows.Add(r);
                                            }
                                            if (rs1.Rel_Code5 != ri.Rel_Code5 && ri.Rel_Code5 != string.Empty)
                                            {
                                                DataRow r = tbl.NewRow();
                                                r["LineItemNo"] = info.Preq_Item;
                                                r["ReleaseCode"] = ri.Rel_Code5;
                                                r["IsRejected"] = false;
                                                r["OverallApproval"] = LookupCacheReleaseCodes.HasOverallRelease(rs.ReleaseGroup);
                                                tbl.Rows.Add(r);
                                            }
                                            if (rs1.Rel_Code6 != ri.Rel_Code6 && ri.Rel_Code6 != string.Empty)
                                            {
                                                DataRow r = tbl.NewRow();
                                                r["LineItemNo"] = info.Preq_Item;
                                                r["ReleaseCode"] = ri.Rel_Code6;
                                                r["IsRejected"] = false;
                                                r["OverallApproval"] = LookupCacheReleaseCodes.HasOverallRelease(rs.ReleaseGroup);
                                                tbl.Rows.Add(r);
                                            }
                                            if (rs1.Rel_Code7 != ri.Rel_Code7 && ri.Rel_Code7 != string.Empty)
                                            {
                                                DataRow r = tbl.NewRow();
                                                r["LineItemNo"] = info.Preq_Item;
                                                r["ReleaseCode"] = ri.Rel_Code7;
                                                r["IsRejected"] = false;
                                                r["OverallApproval"] = LookupCacheReleaseCodes.HasOverallRelease(rs.ReleaseGroup);
                                                tbl.Rows.Add(r);
                                            }
                                            if (rs1.Rel_Code8 != ri.Rel_Code8 && ri.Rel_Code8 != string.Empty)
                                            {
                                                DataRow r = tbl.NewRow();
                                                r["LineItemNo"] = info.Preq_Item;
                                                r["ReleaseCode"] = ri.Rel_Code8;
                                                r["IsRejected"] = false;
                                                r["OverallApproval"] = LookupCacheReleaseCodes.HasOverallRelease(rs.ReleaseGroup);
                                                tbl.Rows.Add(r);
                                            }
                                        }
                                    }
                                    // An item that has Release_Final rows but no Release_Already_Posted rows also
                                    // gets the first code of the step.
                                    if (!foundRelCode)
                                    {
                                        DataRow r = tbl.NewRow();
                                        r["LineItemNo"] = info.Preq_Item;
                                        r["ReleaseCode"] = rs.ReleaseCode1;
                                        r["IsRejected"] = false;
                                        r["OverallApproval"] = LookupCacheReleaseCodes.HasOverallRelease(rs.ReleaseGroup);
                                        tbl.Rows.Add(r);
                                    }
                                }
                            }
                        }
                    }
                }

                return tbl;
            }
            catch (Exception ex)
            {
                logger.ErrorException(ex.Message, ex);
                // Clone copies the four columns but none of the rows added before the failure.
                return tbl.Clone();
            }
        }

        /// <summary>
        /// Returns every release step of the configured client from T16FS, cached in the static
        /// list for eight hours for all instances. The age check happens only before the lock, and
        /// the lock lets one reload run at a time.
        /// </summary>
        private List<ReleaseStep> GetReleaseStepsList()
        {
            // Example: a list loaded at 09:00 is served from cache up to and including 17:00 and
            // reloaded on the first call after that.
            if (ReleaseStepList != null && ReleaseStepListTime.AddHours(8) >= DateTime.Now)
            {
                return ReleaseStepList;
            }

            lock (ReleaseStepListLock)
            {
                ReadTable sapRfc = new ReadTable();
                sapRfc.Connection = SAPSettings.MasterConnection;

                RFC_DB_FLDTable Fields = new RFC_DB_FLDTable();
                // The requested order fixes the split positions: 0 is FRGSX, 1 is FRGGR and 2 to 9
                // are FRGC1 to FRGC8, passed in that order to the ReleaseStep constructor.
                Fields.Add(fld("FRGSX", 0, 0));
                Fields.Add(fld("FRGGR", 0, 0));
                Fields.Add(fld("FRGC1", 0, 0));
                Fields.Add(fld("FRGC2", 0, 0));
                Fields.Add(fld("FRGC3", 0, 0));
                Fields.Add(fld("FRGC4", 0, 0));
                Fields.Add(fld("FRGC5", 0, 0));
                Fields.Add(fld("FRGC6", 0, 0));
                Fields.Add(fld("FRGC7", 0, 0));
                Fields.Add(fld("FRGC8", 0, 0));

                // Only rows of the configured client are read, and the client value goes into the
                // WHERE text as it is.
                string clientFilter = "MANDT in ('" + SAPSettings.Client + "')";

                RFC_DB_OPTTable Options = new RFC_DB_OPTTable();
                Options.Add(new RFC_DB_OPT());
                Options[0].Text = clientFilter;

                TAB512Table Data = new TAB512Table();

                try
                {
                    // The delimiter, skip and count work as in IsRejectedInSAP: every matching
                    // row, with fields split by pipes.
                    sapRfc.Rfc_Read_Table("|", "", "T16FS", 0, 0, ref Data, ref Fields, ref Options);
                }
                finally
                {
                    Connection.ReturnConnection(sapRfc.Connection);
                }

                // Filled before it is published, so readers outside the lock never see a partial
                // list.
                List<ReleaseStep> steps = new List<ReleaseStep>();

                string[] rowSplit;
                foreach (TAB512 row in Data)
                {
                    rowSplit = row.Wa.Split('|');
                    // Each row must split into at least ten parts or the index throws. The old
                    // list and time then stay in place, because both are assigned only after the
                    // loop.
                    steps.Add(new ReleaseStep(rowSplit[0], rowSplit[1], rowSplit[2], rowSplit[3], rowSplit[4], rowSplit[5], rowSplit[6], rowSplit[7], rowSplit[8], rowSplit[9]));
                }

                ReleaseStepList = steps;
                // The time is stamped after the read, so the eight hours count from the end of the
                // reload.
                ReleaseStepListTime = DateTime.Now;
            }

            // Read after the lock is released, so if another reload ran in the meantime its list
            // is returned.
            return ReleaseStepList;
        }

        /// <summary>
        /// The number as kept by the constructor: up to ten characters for a whole requisition, or
        /// a number followed by a five-character item.
        /// </summary>
        public string PRNumber { get; set; }

        /// <summary>
        /// Example: 001000123400010 gives 0010001234, and a header-level number is returned
        /// unchanged.
        /// </summary>
        public string PRNumberShort => IsHeaderLevelApproval ? PRNumber : PRNumber.Substring(0, PRNumber.Length - 5);

        public GetDetails.BAPIEBKNTable Account { get; set; }

        public GetDetails.BAPIESUCTable ContractLimit { get; set; }

        public GetDetails.BAPIEBANTable Items { get; set; }

        public GetDetails.BAPIESUHTable Limits { get; set; }

        public GetDetails.BAPIESLLTable Services { get; set; }

        public GetDetails.BAPIESLLTXTable ServiceText { get; set; }

        public GetDetails.BAPIESKLTable AcctAssignment { get; set; }

        public GetDetails.BAPIEBANTXTable Text { get; set; }

        public bool IsOverallRelease { get; set; }

        #region Lookup Methods

        /// <summary>
        /// Each lookup returns the first row whose Preq_Item matches, or a new empty record when
        /// FindBy gives -1, instead of null.
        /// </summary>
        public GetDetails.BAPIEBKN GetLineItemAccountRecord(string preq_itemId)
        {
            int index = Account.FindBy("Preq_Item", preq_itemId);
            if (index > -1)
            {
                return Account[index];
            }
            return new GetDetails.BAPIEBKN();
        }

        public GetDetails.BAPIESKL GetLineItemAccAssignmentRecord(string preq_itemId)
        {
            int index = AcctAssignment.FindBy("Preq_Item", preq_itemId);

            if (index > -1)
            {
                return AcctAssignment[index];
            }
            return new GetDetails.BAPIESKL();
        }

        /// <summary>
        /// For a line-item instance Items holds only that item's row, so any other item number
        /// gives the empty record.
        /// </summary>
        public GetDetails.BAPIEBAN GetLineItemRecord(string preq_itemId)
        {
            int index = Items.FindBy("Preq_Item", preq_itemId);
            if (index > -1)
            {
                return Items[index];
            }
            return new GetDetails.BAPIEBAN();
        }

        /// <summary>
        /// Reading this property may call SAP while the cached header text is still empty.
        /// </summary>
        public bool HasHeaderNotes => GetHeaderText() != string.Empty;

        /// <summary>
        /// Asks GetText for object EBANH, text id B01, keyed by the short number, and keeps the
        /// result in HeaderText.
        /// </summary>
        public string GetHeaderText()
        {
            if (HeaderText == string.Empty)
            {
                HeaderText = GetText("EBANH", PRNumberShort, "B01");
            }
            return HeaderText;
        }

        public string GetItemNote(string prItemNo)
        {
            return GetItemTextValues(prItemNo, "Note");
        }

        public string GetItemText(string prItemNo)
        {
            return GetItemTextValues(prItemNo, "Text");
        }

        /// <summary>
        /// Joins matching lines with no separator: lines with id B01 go to text, lines with B02 go
        /// to note, and others are dropped. Any type other than Note returns text, and an item with
        /// no lines gives an empty string.
        /// </summary>
        private string GetItemTextValues(string prItemNo, string type)
        {
            string text = string.Empty;
            string note = string.Empty;

            foreach (GetDetails.BAPIEBANTX textRow in Text)
            {
                if (textRow.Preq_Item == prItemNo)
                {
                    switch (textRow.Text_Id)
                    {
                        case "B01":
                            text += textRow.Text_Line;
                            break;

                        case "B02":
                            note += textRow.Text_Line;
                            break;
                    }
                }
            }

            return type == "Note" ? note : text;
        }

        /// <summary>
        /// A ten-character number is header level, and any length of eleven or more counts as item
        /// level.
        /// </summary>
        public bool IsHeaderLevelApproval => PRNumber.Length < 11;

        public string LineItemNo
        {
            get
            {
                if (IsHeaderLevelApproval)
                {
                    return string.Empty;
                }
                // The last five characters, for example 00010 from 001000123400010.
                return PRNumber.Substring(PRNumber.Length - 5);
            }
        }

        #endregion Lookup Methods
    }
}
