/*
 * Builds XML messages about SAP workflow items, purchase orders, sales orders, purchase
 * requisitions and shopping carts, renders each through the base class's BuildEmail with a named
 * template, and sends it through the base class's Send. Each public method follows the same order:
 * open a <Msg> element, append shared blocks such as BuildSystemInfo, BuildUserInfo or
 * BuildSAPUserInfo and BuildAppInfo, append item elements through BuildXml, close <Msg>, render,
 * choose recipients, send, then log. The only state shared between calls is the static logger;
 * each method builds its own StringBuilder. Creator confirmations return without sending when the
 * creator has no SAP profile, and all but the shopping cart one also stop when the
 * creator-notification setting is off. The periodic summary records the user's last summary run
 * after sending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BLayerCommon;
using static BLayerCommon.UserProfile;
using Common.Utility;
using ExpressApproval.BLayer.Helper;
using BLayer;
using NLog;

namespace ExpressApproval.BLayer
{
    // sends the email
    public class Email : EmailBase
    {
        /// <summary>
        /// One NLog logger named after this class and shared by all instances. Approval, forward
        /// and summary sends log at Debug; order, requisition and cart confirmations and contact
        /// requests log at Info; missing creator profiles log at Error.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        #region approval email
        /// <summary>
        /// Tells one user that a single workflow item awaits their approval. The message has a
        /// fixed Count of 1 and exactly one Item, and is rendered with the Summary template.
        /// Recipients are the user's own address plus whatever GetAdditionalEmailRecipients returns
        /// for the user's id and the Approval action type.
        /// </summary>
        public void SendApprovalEmail(string applicationName,
                                     tblUserRow user,
                                     UserQueue uc)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<Msg>");
            // MsgType 2 tags the single-item approval notice. Other messages rendered by the
            // Summary template use other values: 1 for the periodic digest, 3 for the approval
            // summary and 4 for the forward.
            sb.AppendLine("<MsgType>2</MsgType>");

            // count always 1
            sb.AppendLine("<Count>1</Count>");

            // system info
            sb.Append(this.BuildSystemInfo());

            // user info
            sb.Append(this.BuildUserInfo(user));

            // application titles
            sb.Append(this.BuildAppInfo(applicationName));
            
            // one item in the xml
            sb.Append("<Item>");
            // The Item carries the same nine fields as the summary emails. uc.WorkflowItem must be
            // loaded, because five of these fields and the subject line read from it.
            sb.Append(this.BuildXml("WorkflowItemId", uc.WorkflowItemId));
            sb.Append(this.BuildXml("WorkflowItemIdDisplay", uc.WorkflowItemIdDisplay));
            sb.Append(this.BuildXml("WorkflowType", uc.WorkflowType.ToString()));
            sb.Append(this.BuildXml("ObjectType", uc.ObjectType));
            sb.Append(this.BuildXml("CreatedBy", uc.WorkflowItem.Wi_Creator));
            // Wi_Cd is turned into text, parsed by SAPHelper.SapDateValue into a date, then
            // printed with the {0:d} short-date pattern of the current culture. The same date can
            // therefore read differently on servers with other regional settings.
            sb.Append(this.BuildXml("CreatedOn", string.Format("{0:d}", SAPHelper.SapDateValue(uc.WorkflowItem.Wi_Cd.ToString()))));
            // Wi_Prio holds a code. LookupCache.GetLookupDesc maps it to its description in the
            // WI_PRIO lookup list, so the mail shows a readable priority instead of the code.
            sb.Append(this.BuildXml("Priority", LookupCache.GetLookupDesc("WI_PRIO", uc.WorkflowItem.Wi_Prio)));
            sb.Append(this.BuildXml("Status", uc.WorkflowItem.Wi_Stat));
            sb.Append(this.BuildXml("Subject", uc.WorkflowItem.Wi_Text));
            sb.Append("</Item>");

            sb.AppendLine("</Msg>");

            // use the common email base builder to merge the XSLT
            string mail = base.BuildEmail("Summary",
                                        sb);

            // build the list of additional recipients
            List<string> additionalRecipients = base.GetAdditionalEmailRecipients(user.UserId,
                AdditionalEmailActionType.Approval);


            // send the email
            base.Send(user.EmailAddress,
                        additionalRecipients,
                        "Workflow Item ' " + uc.WorkflowItem.Wi_Text + "' requires approval.",
                        mail);

            // This runs only after Send returns, so if Send throws, no Debug entry is written.
            logger.Debug("Approval Email sent to " + user.EmailAddress + ". UserId=" +
                    user.UserId);
        }
        #endregion

        #region forward email
        /// <summary>
        /// Tells the person an item was forwarded to, who is identified by an SAP user profile
        /// rather than a user row, that the item now awaits them. It reuses the approval item
        /// layout under MsgType 4 and adds the forwarder's Comments. The User block describes the
        /// forwarder, not the recipient. No additional recipients are looked up; the only copy goes
        /// to the sender.
        /// </summary>
        public void SendForwardEmail(string applicationName,
                                    tblUserRow sentFrom,
                                    SAPUserProfile sendToProfile,
                                    UserQueue uc,
                                    string comments)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<Msg>");
            sb.AppendLine("<MsgType>4</MsgType>");

            // count always 1
            sb.AppendLine("<Count>1</Count>");

            // system info
            sb.Append(this.BuildSystemInfo());

            // user info of the sender
            sb.Append(this.BuildUserInfo(sentFrom));

            // application titles
            sb.Append(this.BuildAppInfo(applicationName));

            // one item in the xml
            sb.Append("<Item>");
            sb.Append(this.BuildXml("WorkflowItemId", uc.WorkflowItemId));
            sb.Append(this.BuildXml("WorkflowItemIdDisplay", uc.WorkflowItemIdDisplay));
            sb.Append(this.BuildXml("WorkflowType", uc.WorkflowType.ToString()));
            sb.Append(this.BuildXml("ObjectType", uc.ObjectType));
            sb.Append(this.BuildXml("CreatedBy", uc.WorkflowItem.Wi_Creator));
            sb.Append(this.BuildXml("CreatedOn", string.Format("{0:d}", SAPHelper.SapDateValue(uc.WorkflowItem.Wi_Cd.ToString()))));
            sb.Append(this.BuildXml("Priority", LookupCache.GetLookupDesc("WI_PRIO", uc.WorkflowItem.Wi_Prio)));
            sb.Append(this.BuildXml("Status", uc.WorkflowItem.Wi_Stat));
            sb.Append(this.BuildXml("Subject", uc.WorkflowItem.Wi_Text));
            // Comments is the one field added beyond the approval email's Item. The approval and
            // summary items carry no free text.
            sb.Append(this.BuildXml("Comments", comments));
            sb.Append("</Item>");

            sb.AppendLine("</Msg>");

            // the sender gets a copy
            List<string> additionalRecipients = new List<string>();
            // The forwarder's own address is the only additional recipient, so they receive the
            // same message. The subject names them by the FirstName and LastName of the same row.
            additionalRecipients.Add(sentFrom.EmailAddress);

            // use the common email base builder to merge the XSLT
            string mail = base.BuildEmail("Summary",
                                        sb);

            // send the email
            base.Send(sendToProfile.EmailAddress,
                        additionalRecipients,
                        "WorkItem '" + uc.WorkflowItem.Wi_Text + "' has been forward to you by " +
                        sentFrom.FirstName + " " + sentFrom.LastName,
                        mail);

            // Logged against the recipient's SAP UserName rather than an application user id.
            logger.Debug("Forward Invoice Email sent to " + sendToProfile.EmailAddress + ". SAP User =" +
                    sendToProfile.UserName);
        }
        #endregion


        #region build application info xml
        /// <summary>
        /// Returns an &lt;AppInfo&gt; fragment holding the given name and a display title. Only
        /// ExpressApproval and SRMApproval are recognised, compared exactly and case-sensitively
        /// with ==, so for example expressApproval or any other value throws. The approval, forward
        /// and both summary emails call this before BuildEmail and Send, so an unknown name stops
        /// them before anything is sent.
        /// </summary>
        private string BuildAppInfo(string applicationName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<AppInfo>");
            sb.Append(BuildXml("ApplicationName", applicationName));

            if (applicationName == "ExpressApproval")
                sb.Append(BuildXml("ApplicationTitle", "SAP Workflow Approval"));
            else if (applicationName == "SRMApproval")
                sb.Append(BuildXml("ApplicationTitle", "SAP SRM Workflow Approval"));
            else
                throw new Exception("Error determining application name"); // should not happen

            sb.Append("</AppInfo>");
            return sb.ToString();
        }
        #endregion

        #region build user info xml
        /// <summary>
        /// Returns a &lt;User&gt; fragment for an application user row: the name fields, the
        /// address, RoleId as text, and the user's summary frequency. The frequency is looked up by
        /// SummaryFrequencyId through User.GetSummaryFrequencyDesc. SAP creators go through
        /// BuildSAPUserInfo instead, because they are known by an SAP profile rather than a user
        /// row.
        /// </summary>
        private string BuildUserInfo(tblUserRow user)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<User>");
            sb.Append(this.BuildXml("UserName", user.UserName));
            sb.Append(this.BuildXml("FirstName", user.FirstName));
            sb.Append(this.BuildXml("LastName", user.LastName));
            sb.Append(this.BuildXml("EmailAddress", user.EmailAddress));
            sb.Append(this.BuildXml("RoleId", user.RoleId.ToString()));
            sb.Append(this.BuildXml("SummaryFrequencyDesc", 
                                BLayerCommon.User.GetSummaryFrequencyDesc(user.SummaryFrequencyId)));
            sb.Append("</User>");
            return sb.ToString();
        }
        #endregion

        #region send periodic summary
        /// <summary>
        /// Sends a user the periodic digest of their queue as MsgType 1, then records that the
        /// digest ran. Items are listed in ucRows order, each distinct WorkflowItemId once, up to
        /// MaxCountInNotifEmail. The Count element reports all distinct ids, including those cut by
        /// the cap. An empty list still sends a message with no Item elements and a Count of 0, and
        /// still updates the last run.
        /// </summary>
        public void SendPeriodNotification(string applicationName,
                                        tblUserRow user, 
                                        List<UserQueue> ucRows)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<Msg>");
            sb.AppendLine("<MsgType>1</MsgType>");

            // system info
            sb.Append(this.BuildSystemInfo());

            
            // user info
            sb.Append(this.BuildUserInfo(user));

            // application titles
            sb.Append(this.BuildAppInfo(applicationName));

            

           
            // limit the number of rows to the max count that will be sent
            int counter = 0;
            // Keys are the WorkflowItemIds seen so far; the table both suppresses repeats and
            // supplies the total. Because that total is only known once the loop has seen every
            // row, Count is written after the Items here, not before them as in the single-item
            // emails. A null WorkflowItemId would make ContainsKey throw ArgumentNullException.
            System.Collections.Hashtable hWorkflowItems = new System.Collections.Hashtable();
            // Trace with ids A, A, B, C and MaxCountInNotifEmail of 2. A is written (counter 1)
            // and stored. The second A fails the ContainsKey test and is skipped. B is written
            // (counter 2). C fails counter < 2, so it gets no Item but is still stored. Result:
            // two Items and Count 3. The setting is read again on every pass.
            foreach (UserQueue uc in ucRows)
            {
                // dont build this line for anything over X for the max that can be SENT
                // in one email and one work item
                if (counter < SystemSetting.GetSetting(SystemSetting.SettingKeyInt.MaxCountInNotifEmail)
                        && !hWorkflowItems.ContainsKey(uc.WorkflowItemId))
                {
                    sb.Append("<Item>");
                    sb.Append(this.BuildXml("WorkflowItemId", uc.WorkflowItemId));
                    sb.Append(this.BuildXml("WorkflowItemIdDisplay", uc.WorkflowItemIdDisplay));
                    sb.Append(this.BuildXml("WorkflowType", uc.WorkflowType.ToString()));
                    sb.Append(this.BuildXml("ObjectType", uc.ObjectType));
                    sb.Append(this.BuildXml("CreatedBy", uc.WorkflowItem.Wi_Creator));
                    sb.Append(this.BuildXml("CreatedOn", string.Format("{0:d}", SAPHelper.SapDateValue(uc.WorkflowItem.Wi_Cd.ToString()))));
                    sb.Append(this.BuildXml("Priority", LookupCache.GetLookupDesc("WI_PRIO", uc.WorkflowItem.Wi_Prio)));
                    sb.Append(this.BuildXml("Status", uc.WorkflowItem.Wi_Stat));
                    sb.Append(this.BuildXml("Subject", uc.WorkflowItem.Wi_Text));
                    sb.Append("</Item>");

                    // counter rises only when an Item is written, so duplicate rows never use up
                    // the cap.
                    counter++;
                }

                // if this one has been added to the hashtable already then move on
                if (!hWorkflowItems.ContainsKey(uc.WorkflowItemId))
                {
                    // use a hashtable to store items since there can potentially
                    // be multiple items of the same WI in the result set because
                    // of the way the SAP version works
                    hWorkflowItems.Add(uc.WorkflowItemId, uc.WorkflowItemId);
                }

            }

            // include the count again
            sb.AppendLine("<Count>" + hWorkflowItems.Count + "</Count>");

            sb.AppendLine("</Msg>");

            // use the common email base builder to merge the XSLT
            string mail = base.BuildEmail("Summary", sb);

                // build the list of additional recipients
                List<string> additionalRecipients = base.GetAdditionalEmailRecipients(user.UserId,
                    AdditionalEmailActionType.PeriodNotification);

            // send the email
                base.Send(user.EmailAddress,
                    additionalRecipients,
                    applicationName + " Approval Summary Report",
                    mail);

                // The last summary run is updated only after Send and this log line complete. If
                // Send throws, the run is not recorded for this user.
                logger.Debug("Periodic Email Summary sent to " + user.EmailAddress + ". UserId=" +
                        user.UserId);


            // update last run
                new BLayerCommon.User().UpdateLastSummaryRun(user.UserId);
        }
        #endregion

        #region send approval summary
        /// <summary>
        /// Uses the same selection loop as SendPeriodNotification, with three differences: MsgType
        /// 3, additional recipients chosen for the Approval action type rather than
        /// PeriodNotification, and no last-run update. The subject quotes the number of distinct
        /// ids, so ids A, A, B give "You have 2 new workflow items to approve." even when the cap
        /// lists fewer.
        /// </summary>
        public void SendApprovalSummary(string applicationName,
                                        tblUserRow user, 
                                        List<UserQueue> ucRows)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<Msg>");
            sb.AppendLine("<MsgType>3</MsgType>");


            // system info
            sb.Append(this.BuildSystemInfo());
                
            // user info
            sb.Append(this.BuildUserInfo(user));

            // application titles
            sb.Append(this.BuildAppInfo(applicationName));


            // limit the number of rows to the max count that will be sent
            int counter = 0;
            System.Collections.Hashtable hWorkflowItems = new System.Collections.Hashtable();
            // Dedup and cap rules match the periodic summary. With a cap of 1 and ids A and B,
            // only A gets an Item, yet the table ends with two keys and both the Count element and
            // the subject say 2.
            foreach (UserQueue uc in ucRows)
            {

                // dont build this line for anything over X for the max that can be SENT
                // in one email and one work item
                if (counter < SystemSetting.GetSetting(SystemSetting.SettingKeyInt.MaxCountInNotifEmail)
                        && !hWorkflowItems.ContainsKey(uc.WorkflowItemId))
                {
                    sb.Append("<Item>");
                    sb.Append(this.BuildXml("WorkflowItemId", uc.WorkflowItemId));
                    sb.Append(this.BuildXml("WorkflowItemIdDisplay", uc.WorkflowItemIdDisplay));
                    sb.Append(this.BuildXml("WorkflowType", uc.WorkflowType.ToString()));
                    sb.Append(this.BuildXml("ObjectType", uc.ObjectType));
                    sb.Append(this.BuildXml("CreatedBy", uc.WorkflowItem.Wi_Creator));
                    sb.Append(this.BuildXml("CreatedOn", string.Format("{0:d}", SAPHelper.SapDateValue(uc.WorkflowItem.Wi_Cd.ToString()))));
                    sb.Append(this.BuildXml("Priority", LookupCache.GetLookupDesc("WI_PRIO", uc.WorkflowItem.Wi_Prio)));
                    sb.Append(this.BuildXml("Status", uc.WorkflowItem.Wi_Stat));
                    sb.Append(this.BuildXml("Subject", uc.WorkflowItem.Wi_Text));
                    sb.Append("</Item>");

                    counter++;
                }

                // if this one has been added to the hashtable already then move on
                if (!hWorkflowItems.ContainsKey(uc.WorkflowItemId))
                {
                    // use a hashtable to store items since there can potentially
                    // be multiple items of the same WI in the result set because
                    // of the way the SAP version works
                    hWorkflowItems.Add(uc.WorkflowItemId, uc.WorkflowItemId);
                }

            }

            // include the count again
            sb.AppendLine("<Count>" + hWorkflowItems.Count + "</Count>");

            sb.AppendLine("</Msg>");

            // use the common email base builder to merge the XSLT
            string mail = base.BuildEmail("Summary", sb);

            // build the list of additional recipients
            List<string> additionalRecipients = base.GetAdditionalEmailRecipients(user.UserId,
                AdditionalEmailActionType.Approval);


            // send the email
            base.Send(user.EmailAddress,
                        additionalRecipients,
                        "You have " + hWorkflowItems.Count + " new workflow items to approve.",
                        mail);

            // Logged only after Send returns.
            logger.Debug("Approval Summary Email sent to " + user.EmailAddress + ". UserId=" +
                    user.UserId);

        }
        #endregion

        #region sap user purchase order email
        /// <summary>
        /// Tells the SAP creator of a purchase order that firstName lastName approved or rejected
        /// it. IsApproved chooses MsgType 1 or 2 and the verb in the subject. The body uses the
        /// PurchaseOrderConfirmationEmail template and goes only to the creator's profile address,
        /// with an empty additional-recipient list. Nothing is sent when SendNotificationToCreator
        /// is off or the creator has no SAP profile.
        /// </summary>
        public void SendPurchaseOrderCreatorConfirmationEmail(string firstName,
                                                                string lastName,
                                                                PurchaseOrderInfo po,
                                                                string comments,
                                                                bool IsApproved)
        {
            // build email message
            StringBuilder sb = new StringBuilder();

            // turn off emails at the SAP approval level
            if ( ! SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SendNotificationToCreator))
                return;

            // GetProfile reports success through its return value and fills profile through the
            // out parameter. profile is only read after a true result.
            SAPUser spUser = new SAPUser();
            SAPUserProfile profile;
            if ( ! spUser.GetProfile(po.Header.Created_By, out profile))
            {
                logger.Error("Cannot send approved/rejected email - no user profile found for - " +
                    po.Header.Created_By);
                // Returns without throwing, so the caller sees no failure; only the Error entry
                // records that no mail went out.
                return;
            }
            
                sb.AppendLine("<Msg>");
                // 1 marks an approval and 2 a rejection. These share numbers with the Summary
                // messages but are rendered by a different template.
                sb.AppendLine("<MsgType>" + (IsApproved ? "1" : "2") + "</MsgType>");

                // system info
                sb.Append(this.BuildSystemInfo());

                // build sap user info
                sb.Append(this.BuildSAPUserInfo(profile));

                // PO info
                sb.Append("<PO>");
                sb.Append(BuildXml("PONumber", po.Header.Po_Number));
                // When Vendor is empty, both VendorName and VendorId are written empty, whatever
                // Vend_Name holds. Otherwise the vendor id is passed through
                // SAPHelper.RemoveConversionExit before it is shown.
                sb.Append(BuildXml("VendorName", po.Header.Vendor == string.Empty ? string.Empty :  po.Header.Vend_Name));
                sb.Append(BuildXml("VendorId", po.Header.Vendor == string.Empty ? string.Empty : SAPHelper.RemoveConversionExit(po.Header.Vendor)));
                sb.Append(BuildXml("CreatedBy", po.Header.Created_By));
                // Created_On is parsed by SAPHelper.SapDateValue and shown with ToShortDateString,
                // the current culture's short date.
                sb.Append(BuildXml("CreatedOn", SAPHelper.SapDateValue(po.Header.Created_On).ToShortDateString()));
                sb.Append(BuildXml("Currency", po.Header.Currency));
                // Target_Val is formatted with grouping and two decimals. Under en-US, 1234.5
                // becomes 1,234.50; other cultures use their own separators.
                sb.Append(BuildXml("TargetVal", po.Header.Target_Val.ToString("#,##0.00")));
                sb.Append(BuildXml("PurchaseOrg", po.Header.Purch_Org));
                sb.Append(BuildXml("PurchaseGrp", po.Header.Pur_Group));
                sb.Append(BuildXml("DocType", po.Header.Doc_Type));
                // Address fields come from po.Address, a record separate from the header. The City
                // element takes City_Code as it stands.
                sb.Append(BuildXml("Country", po.Address.Country));
                sb.Append(BuildXml("StreetName", po.Address.Street));
                sb.Append(BuildXml("PostCode", po.Address.Post_Code1));
                sb.Append(BuildXml("City", po.Address.City_Code));
                sb.Append(BuildXml("Telephone", po.Address.Tel_Number));
                sb.Append(BuildXml("TelephoneExt", po.Address.Tel_Extens));
                sb.Append(BuildXml("Fax", po.Address.Fax_Number));
                sb.Append(BuildXml("FaxExt", po.Address.Fax_Extens));
                sb.Append(BuildXml("Comments", comments));
                sb.Append("</PO>");

                sb.AppendLine("</Msg>");

                // use the common email base builder to merge the XSLT
                string mail = base.BuildEmail("PurchaseOrderConfirmationEmail",
                                            sb);

                // send the email
                if (IsApproved)
                {
                    // The subject names the approver from the firstName and lastName arguments,
                    // not from the creator profile, so callers must pass the acting user's name.
                    base.Send(profile.EmailAddress,
                                new List<string>(),
                                "Purchase order " + po.Header.Po_Number + 
                                " has been approved by " +
                                firstName + " " + lastName + ".",
                                mail);
                }
                else
                {
                    base.Send(profile.EmailAddress,
                            new List<string>(),
                            "Purchase order " + po.Header.Po_Number + 
                            " has been rejected by " +
                            firstName + " " + lastName + ".",
                            mail);
                }

                // Logged at Info only once Send has returned, naming the outcome, the recipient
                // and the PO number.
                logger.Info("PO " + (IsApproved ? "approved" : "rejected") +
                    " Creator Confirmation Email sent to " + profile.EmailAddress + ". UserName=" +
                        profile.UserName + " for PO - " + po.Header.Po_Number);
        }
        #endregion

        #region sap user purchase order contact email
        /// <summary>
        /// Sent when an approver asks a purchase order's creator for clarification. The message has
        /// no MsgType, User or AppInfo block, only system info and the PO fields. It goes to
        /// creatorEmailAddress with the approver copied. Unlike the confirmation, no setting or SAP
        /// profile lookup gates it, so the caller supplies both addresses.
        /// </summary>
        public void SendPurchaseOrderContactCreatorEmail(string firstName,
                                            string lastName,
                                            string approverEmailAddress,
                                            PurchaseOrderInfo po,
                                            string creatorEmailAddress,
                                            string comments)
        {
            // build email message
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<Msg>");

            // system info
            sb.Append(this.BuildSystemInfo());

            // PO info
            sb.Append("<PO>");
            // The PO block matches the confirmation email field for field, including the
            // empty-vendor rule and the number and date formats.
            sb.Append(BuildXml("PONumber", po.Header.Po_Number));
            sb.Append(BuildXml("VendorName", po.Header.Vendor == string.Empty ? string.Empty : po.Header.Vend_Name));
            sb.Append(BuildXml("VendorId", po.Header.Vendor == string.Empty ? string.Empty : SAPHelper.RemoveConversionExit(po.Header.Vendor)));
            sb.Append(BuildXml("CreatedBy", po.Header.Created_By));
            sb.Append(BuildXml("CreatedOn", SAPHelper.SapDateValue(po.Header.Created_On).ToShortDateString()));
            sb.Append(BuildXml("Currency", po.Header.Currency));
            sb.Append(BuildXml("TargetVal", po.Header.Target_Val.ToString("#,##0.00")));
            sb.Append(BuildXml("PurchaseOrg", po.Header.Purch_Org));
            sb.Append(BuildXml("PurchaseGrp", po.Header.Pur_Group));
            sb.Append(BuildXml("DocType", po.Header.Doc_Type));
            sb.Append(BuildXml("Country", po.Address.Country));
            sb.Append(BuildXml("StreetName", po.Address.Street));
            sb.Append(BuildXml("PostCode", po.Address.Post_Code1));
            sb.Append(BuildXml("City", po.Address.City_Code));
            sb.Append(BuildXml("Telephone", po.Address.Tel_Number));
            sb.Append(BuildXml("TelephoneExt", po.Address.Tel_Extens));
            sb.Append(BuildXml("Fax", po.Address.Fax_Number));
            sb.Append(BuildXml("FaxExt", po.Address.Fax_Extens));
            sb.Append(BuildXml("Comments", comments));
            sb.Append("</PO>");

            sb.AppendLine("</Msg>");

            // use the common email base builder to merge the XSLT
            string mail = base.BuildEmail("PurchaseOrderContactUserEmail",
                                        sb);

            // build the additional recpients, both the original approver/invoice creator
            // and the one that got forwarded it
            List<string> additionalRecipients = new List<string>();
            // Only the approver is copied. The firstName and lastName in the subject name the
            // person asking for clarification.
            additionalRecipients.Add(approverEmailAddress); // approver

            // send the email
            base.Send(creatorEmailAddress,
                        additionalRecipients,
                        firstName + " " + lastName + 
                        " has requested clarification on purchase order #" + po.Header.Po_Number + ".",
                        mail);

            // Logged only after Send returns, keyed by the creator's address and PO number.
            logger.Info("PO Creator Contact Email sent to " + creatorEmailAddress + " for PO# - " +
                po.Header.Po_Number);
        }
        #endregion

        #region sap user sales order email
        /// <summary>
        /// Sales-order counterpart of the purchase order confirmation, with the same gating, the
        /// same MsgType 1 or 2 choice and the same subject pattern. The fields are read from
        /// so.Header by SAP field name through GetString and GetDecimal, and the
        /// SalesOrderConfirmationEmail template is used.
        /// </summary>
        public void SendSalesOrderCreatorConfirmationEmail(string firstName,
                                                        string lastName,
                                                        SalesOrderInfo so,
                                                        string comments,
                                                        bool IsApproved)
        {
            // build email message
            StringBuilder sb = new StringBuilder();

            // turn off emails at the SAP approval level
            if (!SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SendNotificationToCreator))
                return;

            SAPUser spUser = new SAPUser();
            SAPUserProfile profile;
            // The header's Created_By field is the key for the SAP profile lookup and names the
            // user in the Error log.
            if (!spUser.GetProfile(so.Header.GetString("Created_By"), out profile))
            {
                logger.Error("Cannot send approved/rejected email - no user profile found for - " +
                    so.Header.GetString("Created_By"));
                return;
            }

            sb.AppendLine("<Msg>");
            sb.AppendLine("<MsgType>" + (IsApproved ? "1" : "2") + "</MsgType>");

            // system info
            sb.Append(this.BuildSystemInfo());

            // build sap user info
            sb.Append(this.BuildSAPUserInfo(profile));

            // sales order info
            sb.Append("<SO>");
            // SalesOrderIdShort is the number shown in the body and subject; the full SalesOrderId
            // appears only in the log.
            sb.Append(BuildXml("SONumber", so.SalesOrderIdShort));
            // The sold-to party's name comes from the separate SoldToAddress record, not from the
            // header.
            sb.Append(BuildXml("SoldToName", so.SoldToAddress.GetString("Name")));
            sb.Append(BuildXml("CreatedBy", so.Header.GetString("Created_By")));
            // CreatedOn is filled from the header's DOC_DATE, parsed by SapDateValue and shown as
            // the culture's short date.
            sb.Append(BuildXml("CreatedOn", SAPHelper.SapDateValue(so.Header.GetString("DOC_DATE")).ToShortDateString()));
            sb.Append(BuildXml("Currency", so.Header.GetString("Currency")));
            // The header net value NET_VAL_HD is read as a decimal and written as TargetVal,
            // grouped with two decimals, for example 1,234.50 under en-US.
            sb.Append(BuildXml("TargetVal", so.Header.GetDecimal("NET_VAL_HD").ToString("#,##0.00")));
            sb.Append(BuildXml("SalesOrg", so.Header.GetString("Sales_Org")));
            sb.Append(BuildXml("SalesGrp", so.Header.GetString("Sales_Grp")));
            sb.Append(BuildXml("DocType", so.Header.GetString("Doc_Type")));
            sb.Append(BuildXml("DocTypeDesc", so.DocTypeDesc));
            sb.Append(BuildXml("Comments", comments));
            sb.Append("</SO>");

            sb.AppendLine("</Msg>");

            // use the common email base builder to merge the XSLT
            string mail = base.BuildEmail("SalesOrderConfirmationEmail",
                                        sb);

            // send the email
            if (IsApproved)
            {
                // DocTypeDesc opens the subject, so its wording follows the order's document type
                // instead of a fixed word.
                base.Send(profile.EmailAddress,
                            new List<string>(),
                            so.DocTypeDesc + " #" + so.SalesOrderIdShort +
                            " has been approved by " +
                            firstName + " " + lastName + ".",
                            mail);
            }
            else
            {
                base.Send(profile.EmailAddress,
                        new List<string>(),
                            so.DocTypeDesc + " #" + so.SalesOrderIdShort +
                        " has been rejected by " +
                        firstName + " " + lastName + ".",
                        mail);
            }

            // The log names the outcome, the creator's address and SAP user name, and the full
            // SalesOrderId.
            logger.Info("SO " + (IsApproved ? "approved" : "rejected") +
                " Creator Confirmation Email sent to " + profile.EmailAddress + ". UserName=" +
                    profile.UserName + " for Order - " + so.SalesOrderId);
        }
        #endregion

        #region sap user contact user email
        /// <summary>
        /// Clarification request for a sales order. It repeats the confirmation's SO block without
        /// gating, profile lookup, MsgType or user block, and sends to creatorEmailAddress with the
        /// approver copied, using the SalesOrderContactUserEmail template.
        /// </summary>
        public void SendSalesOrderContactUserEmail(string firstName,
                                    string lastName,
                                    string approverEmailAddress,
                                    SalesOrderInfo so,
                                    string creatorEmailAddress,
                                    string comments)
        {
            // build email message
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<Msg>");

            // system info
            sb.Append(this.BuildSystemInfo());

            // sales order info
            sb.Append("<SO>");
            sb.Append(BuildXml("SONumber", so.SalesOrderIdShort));
            sb.Append(BuildXml("SoldToName", so.SoldToAddress.GetString("Name")));
            sb.Append(BuildXml("CreatedBy", so.Header.GetString("Created_By")));
            sb.Append(BuildXml("CreatedOn", SAPHelper.SapDateValue(so.Header.GetString("DOC_DATE")).ToShortDateString()));
            sb.Append(BuildXml("Currency", so.Header.GetString("Currency")));
            sb.Append(BuildXml("TargetVal", so.Header.GetDecimal("NET_VAL_HD").ToString("#,##0.00")));
            sb.Append(BuildXml("SalesOrg", so.Header.GetString("Sales_Org")));
            sb.Append(BuildXml("SalesGrp", so.Header.GetString("Sales_Grp")));
            sb.Append(BuildXml("DocType", so.Header.GetString("Doc_Type")));
            sb.Append(BuildXml("DocTypeDesc", so.DocTypeDesc));
            sb.Append(BuildXml("Comments", comments));
            sb.Append("</SO>");

            sb.AppendLine("</Msg>");

            // use the common email base builder to merge the XSLT
            string mail = base.BuildEmail("SalesOrderContactUserEmail",
                                        sb);

            // build the additional recpients, both the original approver/invoice creator
            // and the one that got forwarded it
            List<string> additionalRecipients = new List<string>();
            // The approver is the only additional recipient; the subject names the requester and
            // the order by DocTypeDesc and SalesOrderIdShort.
            additionalRecipients.Add(approverEmailAddress); // approver

            // send the email
            base.Send(creatorEmailAddress,
                        additionalRecipients,
                        firstName + " " + lastName + " has requested clarification on " + 
                            so.DocTypeDesc + " #" + so.SalesOrderIdShort + ".",
                        mail);

            // Logged only after Send returns, with the full SalesOrderId.
            logger.Info("SO Creator Contact Email sent to " + creatorEmailAddress + " for SO - " +
                so.SalesOrderId);
        }
        #endregion

        #region sap user purchase requisition email
        /// <summary>
        /// Tells a purchase requisition's creator it was approved or rejected. A requisition is
        /// approved either as a whole (IsHeaderLevelApproval) or one line at a time (LineItemNo);
        /// that flag decides both whose creator is notified and which lines appear. Gating, MsgType
        /// and subject follow the PO confirmation.
        /// </summary>
        public void SendPurchaseRequisitionCreatorConfirmationEmail(string firstName,
                                                                string lastName,
                                                                PurchaseRequisitionInfo pr,
                                                                string comments,
                                                                bool IsApproved)
        {
            // build email message
            StringBuilder sb = new StringBuilder();

            // turn off emails at the SAP approval level
            if (!SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SendNotificationToCreator))
                return;

            SAPUser spUser = new SAPUser();
            // At header level, Items must hold at least one entry, because Items[0] is read
            // without a check. At line level, GetLineItemRecord is asked for LineItemNo.
            SAPUserProfile profile;
            // The creator is taken from the requested line item, or the first item at header level.
            if (!spUser.GetProfile((pr.IsHeaderLevelApproval ? pr.Items[0] : pr.GetLineItemRecord(pr.LineItemNo)).Created_By, out profile))
            {
                // The same creator expression is evaluated again to name the user in the Error
                // log.
                logger.Error("Cannot send approved/rejected email - no user profile found for - " +
                    (pr.IsHeaderLevelApproval ? pr.Items[0] : pr.GetLineItemRecord(pr.LineItemNo)).Created_By);
                return;
            }
            
            // build the list of line items
            List<GetDetails.BAPIEBAN> lineItems = new List<GetDetails.BAPIEBAN>();
            if (pr.IsHeaderLevelApproval)
            {
                foreach (GetDetails.BAPIEBAN bapieban in pr.Items)
                {
                    lineItems.Add(bapieban);
                }
            }
            else
            {
                // just lookup the line item requested
                lineItems.Add(pr.GetLineItemRecord(pr.LineItemNo));
            }
            
                sb.AppendLine("<Msg>");
                sb.AppendLine("<MsgType>" + (IsApproved ? "1" : "2") + "</MsgType>");

                // system info
                sb.Append(this.BuildSystemInfo());

                // build sap user info
                sb.Append(this.BuildSAPUserInfo(profile));

                // PR info
                foreach (GetDetails.BAPIEBAN bapieban in lineItems)
                {
                    // Each line becomes its own <PR> element that repeats the requisition number.
                    // Comments is written once after the loop, directly under Msg, not inside any
                    // PR.
                    sb.Append("<PR>");
                    sb.Append(BuildXml("PRNumber", SAPHelper.RemoveConversionExit(pr.PRNumberShort)));
                    sb.Append(BuildXml("LineItem", bapieban.Preq_Item));
                    sb.Append(BuildXml("ShortText", bapieban.Short_Text));
                    // Each line's own Ch_On date fills CreatedOn, not a header date.
                    sb.Append(BuildXml("CreatedOn", SAPHelper.SapDateValue(bapieban.Ch_On).ToShortDateString()));
                    // The line total is Quantity times C_Amt_Bapi divided by Price_Unit. For
                    // example, 10 units at 25.00 with a price unit of 5 gives 10 * 25.00 / 5 =
                    // 50.00.
                    sb.Append(BuildXml("Total", (bapieban.Quantity * bapieban.C_Amt_Bapi / bapieban.Price_Unit).ToString("#,##0.00")));
                    sb.Append(BuildXml("Currency", bapieban.Currency));

                    sb.Append("</PR>");
                }
                sb.Append(BuildXml("Comments", comments));

                sb.AppendLine("</Msg>");

                // use the common email base builder to merge the XSLT
                string mail = base.BuildEmail("PurchaseRequisitionConfirmationEmail",
                                            sb);

                // send the email
                if (IsApproved)
                {
                    // The subject uses PRNumberShort as stored, while the body's PRNumber passes
                    // it through RemoveConversionExit first.
                    base.Send(profile.EmailAddress,
                                new List<string>(),
                                "Purchase requisition " + pr.PRNumberShort +
                                " has been approved by " +
                                firstName + " " + lastName + ".",
                                mail);
                }
                else
                {
                    base.Send(profile.EmailAddress,
                            new List<string>(),
                            "Purchase requisition " + pr.PRNumberShort +
                            " has been rejected by " +
                            firstName + " " + lastName + ".",
                            mail);
                }

                // Logged with the full PRNumber, unlike the subject, which uses the short form.
                logger.Info("PR " + (IsApproved ? "approved" : "rejected") +
                    " Creator Confirmation Email sent to " + profile.EmailAddress + ". UserName=" +
                        profile.UserName + " for PR - " + pr.PRNumber);
        }
        #endregion

        #region sap user purchase requisition contact email
        /// <summary>
        /// Clarification request for a purchase requisition. It builds the same line list and PR
        /// elements as the confirmation, but without gating, profile lookup, MsgType or user block.
        /// It sends to creatorEmailAddress with the approver copied, using the
        /// PurchaseRequisitionContactUserEmail template.
        /// </summary>
        public void SendPurchaseRequisitionContactUserEmail(string firstName,
                                    string lastName,
                                    string approverEmailAddress,
                                    PurchaseRequisitionInfo pr,
                                    string creatorEmailAddress,
                                    string comments)
        {
            // build email message
            StringBuilder sb = new StringBuilder();

            // build the list of line items
            List<GetDetails.BAPIEBAN> lineItems = new List<GetDetails.BAPIEBAN>();
            // Same header-versus-line rule as the confirmation; at line level, GetLineItemRecord
            // supplies the single entry.
            if (pr.IsHeaderLevelApproval)
            {
                foreach (GetDetails.BAPIEBAN bapieban in pr.Items)
                {
                    lineItems.Add(bapieban);
                }
            }
            else
            {
                // just lookup the line item requested
                lineItems.Add(pr.GetLineItemRecord(pr.LineItemNo));
            }

            sb.AppendLine("<Msg>");

            // system info
            sb.Append(this.BuildSystemInfo());

            // PR info
            foreach (GetDetails.BAPIEBAN bapieban in lineItems)
            {
                sb.Append("<PR>");
                sb.Append(BuildXml("PRNumber", SAPHelper.RemoveConversionExit(pr.PRNumberShort)));
                sb.Append(BuildXml("LineItem", bapieban.Preq_Item));
                sb.Append(BuildXml("ShortText", bapieban.Short_Text));
                sb.Append(BuildXml("CreatedOn", SAPHelper.SapDateValue(bapieban.Ch_On).ToShortDateString()));
                sb.Append(BuildXml("Total", (bapieban.Quantity * bapieban.C_Amt_Bapi / bapieban.Price_Unit).ToString("#,##0.00")));
                sb.Append(BuildXml("Currency", bapieban.Currency));

                sb.Append("</PR>");
            }
            // Comments sits once under Msg after all PR elements, as in the confirmation.
            sb.Append(BuildXml("Comments", comments));

            sb.AppendLine("</Msg>");

            // use the common email base builder to merge the XSLT
            string mail = base.BuildEmail("PurchaseRequisitionContactUserEmail",
                                        sb);

            // build the additional recpients, both the original approver/invoice creator
            // and the one that got forwarded it
            List<string> additionalRecipients = new List<string>();
            // The approver is the only additional recipient.
            additionalRecipients.Add(approverEmailAddress); // approver

            // send the email
            base.Send(creatorEmailAddress,
                        additionalRecipients,
                        firstName + " " + lastName +
                        " has requested clarification on purchase requisition #" + 
                                SAPHelper.RemoveConversionExit(pr.PRNumberShort) + ".",
                        mail);

            // The subject shows the number after RemoveConversionExit, while this log records
            // PRNumberShort as stored.
            logger.Info("PR Creator Contact Email sent to " + creatorEmailAddress + " for PR# - " +
                pr.PRNumberShort);
        }
        #endregion
    
        #region shopping cart creator confirmation email
        /// <summary>
        /// Tells a shopping cart's creator it was approved or rejected, using the
        /// CartCreatorConfirmationEmail template. Creator lookup, MsgType 1 or 2, the empty
        /// additional-recipient list and the subject pattern match the other confirmations. The
        /// cart fields come from cart.Header by field name.
        /// </summary>
        public void SendShoppingCartCreatorConfirmationEmail(string firstName,
                                                    string lastName,
                                                    ShoppingCartNew cart,
                                                    string comments,
                                                    bool IsApproved)
        {
            // build email message
            StringBuilder sb = new StringBuilder();

            // Unlike the other creator confirmations, this one is not gated by
            // SendNotificationToCreator.
            SAPUser spUser = new SAPUser();
            SAPUserProfile profile;
            // Created_By from the cart header is the key for the profile lookup. A missing profile
            // logs an Error and sends nothing.
            if (!spUser.GetProfile(cart.Header.GetString("Created_By"), out profile))
            {
                logger.Error("Cannot send approved/rejected email - no user profile found for - " +
                    cart.Header.GetString("Created_By"));
                return;
            }

            sb.AppendLine("<Msg>");
            sb.AppendLine("<MsgType>" + (IsApproved ? "1" : "2") + "</MsgType>");

            // system info
            sb.Append(this.BuildSystemInfo());

            // build sap user info
            sb.Append(this.BuildSAPUserInfo(profile));

            // Cart info
            sb.Append("<SC>");
            sb.Append(BuildXml("ShoppingCartId", cart.ShoppingCartId));
            // Posting_Date fills CreatedOn, parsed by SapDateValue and printed with the culture's
            // short-date pattern.
            sb.Append(BuildXml("CreatedOn", string.Format("{0:d}", SAPHelper.SapDateValue(cart.Header.GetString("Posting_Date")))));
            sb.Append(BuildXml("Currency", cart.Header.GetString("Currency")));
            // Money fields use string.Format with #,##0.00, giving the same grouped two-decimal
            // text as the ToString calls elsewhere, for example 1,234.50 for 1234.5 under en-US.
            sb.Append(BuildXml("TotalValue", string.Format("{0:#,##0.00}", cart.Header.GetDecimal("Total_Value"))));
            sb.Append(BuildXml("TotalTax", string.Format("{0:#,##0.00}", cart.Header.GetDecimal("Total_Tax"))));
            sb.Append(BuildXml("TotalValueApproved", string.Format("{0:#,##0.00}", cart.Header.GetDecimal("Total_Value_Appr"))));
            sb.Append(BuildXml("BudgetValue", string.Format("{0:#,##0.00}", cart.Header.GetDecimal("Usr_Budget_Value"))));
            sb.Append(BuildXml("Comments", comments));
            sb.Append("</SC>");
            // This second Comments element sits directly under Msg, beside the one inside SC.
            sb.Append(BuildXml("Comments", comments));

            sb.AppendLine("</Msg>");

            // use the common email base builder to merge the XSLT
            string mail = base.BuildEmail("CartCreatorConfirmationEmail",
                                        sb);

            // send the email
            if (IsApproved)
            {
                // The subject names the cart by ShoppingCartId and the approver by the firstName
                // and lastName arguments.
                base.Send(profile.EmailAddress,
                            new List<string>(),
                            "Shopping Cart " + cart.ShoppingCartId +
                            " has been approved by " +
                            firstName + " " + lastName + ".",
                            mail);
            }
            else
            {
                base.Send(profile.EmailAddress,
                        new List<string>(),
                        "Shopping Cart " + cart.ShoppingCartId +
                        " has been rejected by " +
                        firstName + " " + lastName + ".",
                        mail);
            }

            // Logged only after Send returns, naming the outcome, the creator and the cart id.
            logger.Info("Cart " + (IsApproved ? "approved" : "rejected") +
                " Creator Confirmation Email sent to " + profile.EmailAddress + ". UserName=" +
                    profile.UserName + " for Cart - " + cart.ShoppingCartId);

        }
        #endregion

        #region shopping cart contact user confirmation email
        /// <summary>
        /// Clarification request for a shopping cart. It repeats the confirmation's SC block
        /// without a profile lookup, MsgType or user block, and sends to creatorEmailAddress with
        /// the approver copied, using the CartContactUserEmail template.
        /// </summary>
        public void SendShoppingCartContactUserConfirmationEmail(string firstName,
                                string lastName,
                                string approverEmailAddress,
                                ShoppingCartNew cart,
                                string creatorEmailAddress,
                                string comments)
        {
            // build email message
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<Msg>");

            // system info
            sb.Append(this.BuildSystemInfo());

            // cart info
            sb.Append("<SC>");
            // Cart fields mirror the confirmation email, including Comments both inside SC and
            // directly under Msg.
            sb.Append(BuildXml("ShoppingCartId", cart.ShoppingCartId));
            sb.Append(BuildXml("CreatedOn", string.Format("{0:d}", SAPHelper.SapDateValue(cart.Header.GetString("Posting_Date")))));
            sb.Append(BuildXml("Currency", cart.Header.GetString("Currency")));
            sb.Append(BuildXml("TotalValue", string.Format("{0:#,##0.00}", cart.Header.GetDecimal("Total_Value"))));
            sb.Append(BuildXml("TotalTax", string.Format("{0:#,##0.00}", cart.Header.GetDecimal("Total_Tax"))));
            sb.Append(BuildXml("TotalValueApproved", string.Format("{0:#,##0.00}", cart.Header.GetDecimal("Total_Value_Appr"))));
            sb.Append(BuildXml("BudgetValue", string.Format("{0:#,##0.00}", cart.Header.GetDecimal("Usr_Budget_Value"))));
            sb.Append(BuildXml("Comments", comments));
            sb.Append("</SC>");
            sb.Append(BuildXml("Comments", comments));

            sb.AppendLine("</Msg>");

            // use the common email base builder to merge the XSLT
            string mail = base.BuildEmail("CartContactUserEmail",
                                        sb);

            // build the additional recpients, both the original approver/invoice creator
            // and the one that got forwarded it
            List<string> additionalRecipients = new List<string>();
            // The approver is the only additional recipient; the subject names the requester and
            // the cart id.
            additionalRecipients.Add(approverEmailAddress); // approver

            // send the email
            base.Send(creatorEmailAddress,
                        additionalRecipients,
                        firstName + " " + lastName + 
                        " has requested clarification on shopping cart #" + cart.ShoppingCartId + ".",
                        mail);

            // Logged only after Send returns, keyed by the creator's address and cart id.
            logger.Info("Cart Creator Contact Email sent to " + creatorEmailAddress + " for Cart# - " +
                cart.ShoppingCartId);
        }
        #endregion

    }
}
