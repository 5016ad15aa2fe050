/*
 * Shows a purchase order from the user's workflow queue and lets the user approve it with chosen
 * release codes or reject it. On the first load, Page_Load builds a PurchaseOrderInfo from the
 * queue item and binds line items, recipients, previous approvals, attachments, release codes and
 * vendor options. It keeps the order, its number and the non-nominated flag in PageStore so that
 * later postbacks reuse them. The approve and reject handlers check the password, comment and
 * option inputs and gather all errors before returning, and only then call the order object. Its
 * failures become page errors, and a result with no errors sets IsActioned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BLayer;
using BLayerCommon;
using Express.Common.Web.Helper;
using SAP.Connector;
using AjaxControlToolkit;
using Common.Utility;
using NLog;
using ReleasePO;
using SapConnector;
using ExpressApproval.Web.Helper;
using ExpressApproval.BLayer.Helper;
using ExpressApproval.BLayer;

namespace ExpressApproval.Web.PurchaseOrder
{
    public class Approve : WorkflowApprovalPage
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Filled lazily by VendorList from POInfo and held only for the current request, because a
        /// field is not kept across postbacks.
        /// </summary>
        private PurchaseOrderData.tblVendorProcessOptionDataTable _VendorList;

        protected Common.Web.Logic.Equal Equal2;
        protected Common.Web.Logic.Equal notFoundChk;
        protected HtmlGenericControl Div1;
        protected Literal Literal48;
        protected Common.Web.Logic.Equal Equal1;
        protected Button btnOK;
        protected Common.Web.Logic.Equal Equal8;
        protected Common.Web.Logic.Equal Equal5;
        protected HtmlGenericControl lblVendorName;
        protected Common.Web.Logic.Equal lgcCanForward;
        protected HtmlAnchor btnNotify;
        protected Common.Web.Logic.Equal Equal6;
        protected Common.Web.Logic.Equal Equal12;
        protected Common.Web.Logic.Equal lgcNotifyClient1;
        protected HtmlAnchor btnNotifyClient;
        protected Common.Web.Logic.Equal lgcForward;
        protected Common.Web.Logic.Equal lgcOurRef;
        protected Common.Web.Logic.Equal lgHasNotes;
        protected Common.Web.Logic.Equal Equal13;
        protected Express.Common.Web.Helper.AttachmentsView ctlAttach;
        protected Common.Web.Logic.Equal lgcApproved;
        protected Common.Web.Logic.Equal Equal17;
        protected GridView grdApprovedBy;
        protected GridView grdAssignedTo;
        protected Repeater rptLineItems;
        protected ExpressApproval.Web.Helper.Forward ctlForward;
        protected ExpressApproval.Web.Helper.ContactClient ctlContactClient;
        protected Common.Web.Logic.Equal Equal11;
        protected Button cmdProceed;
        protected Common.Web.Logic.Equal Equal10;
        protected ExpressApproval.Web.Helper.ApproveCtl ctlAction;
        protected Common.Web.Logic.Equal chkUD;
        protected Literal Literal1;
        protected Literal Literal2;
        protected HtmlGenericControl messages;
        protected Common.Web.Logic.Equal Equal9;
        protected Common.Web.Logic.Equal Equal14;
        protected Literal Literal8;
        protected UpdatePanel updAuth;
        protected Common.Web.InputControls.DropDownList cboVendorOption;
        protected Common.Web.Logic.Equal Equal15;
        protected TextBox txtAlternateVendor;
        protected Literal Literal3;
        protected Repeater rptReleaseItems;
        protected Common.Web.Logic.Equal SSOEnabledCheck;
        protected Literal Literal4;
        protected Literal Literal5;
        protected Express.Common.Web.InputControls.UserPasswordCtl txtPasswordStd;
        protected Common.Web.Logic.Equal Equal3;
        protected Literal Literal6;
        protected Common.Web.Logic.Equal Equal7;
        protected Express.Common.Web.InputControls.UserPasswordCtl txtWinPasswordStd;
        protected Literal Literal7;
        protected Common.Web.InputControls.TextArea txtComments;
        protected Button btnApprove;
        protected Common.Web.Logic.Equal Equal4;
        protected Button btnReject;

        #region " Events "
        protected void Page_Load(object sender, EventArgs e)
        {
            // Read on every request, including postbacks, because the forward control and the
            // approve and reject calls need it.
            WorkflowItemId = Request.QueryString.Get("WorkflowItemId");
            ctlForward.SetWorkflowItemId(WorkflowItemId);
            // Handlers are attached on every request, since event wiring is not kept across
            // postbacks and must exist before the action control raises its events.
            ctlAction.ActionedItemEvent += new EventHandler(ActionedHandler);
            ctlAction.BeforeActionedItemEvent += new EventHandler(BeforeActionedHandler);

            if (!IsPostBack)
            {
                if (UserQueueItem != null)
                {

                    PONumber = UserQueueItem.ItemId;
                    // Kept in PageStore so that approve, reject and the display properties on
                    // postbacks use this order without loading it again.
                    POInfo = new PurchaseOrderInfo(PONumber);

                    rptLineItems.DataSource = POInfo.Items;
                    rptLineItems.DataBind();

                    //get assign to list
                    grdAssignedTo.DataSource = new WorkflowHelper().GetRecipients(WorkflowItemId, UserSession.UserDetails.SAPUserName);
                    grdAssignedTo.DataBind();

                    //contact client list
                    if (CanContactClient)
                        ctlContactClient.Populate(POInfo);

                    //Manually (Email) Approved By List
                    if (SystemSetting.GetSetting( SystemSetting.SettingKeyBoolean.ShowPrevApprovals ))
                    {
                        // Bound only when the setting is on; otherwise the grid stays empty and
                        // AtLeastOneApproval is false.
                        grdApprovedBy.DataSource = POInfo.GetApprovedByList();
                        grdApprovedBy.DataBind();
                    }

                    // Must be stored here before any read: the getter unboxes the PageStore value
                    // and has no default.
                    IsNonNominatedProcessEnabled = POInfo.IsNonNominatedProcessEnabled;

                    //bind the attachments
                    ctlAttach.Populate(SystemSetting.GetSetting(SystemSetting.SettingKey.PurchaseOrderFilePath), PONumber);

                    // Release codes are offered as check boxes only when user decisions are not
                    // supported; btnApprove_Click requires at least one of them to be checked.
                    if (!UserDecisionSupported)
                    {
                        rptReleaseItems.DataSource = POInfo.GetNextReleaseCodes();
                        rptReleaseItems.DataBind();

                        if (rptReleaseItems.Items.Count == 0)
                        {
                            // An order with no next release codes shows the error at once, on the
                            // first load.
                            AddError("ExpressApproval could not identify any release codes for this purchase order.");
                            WriteValidationMsg(messages, string.Empty);
                        }
                    }

                    // Vendor options are bound only for the simple non-nominated variant, while
                    // btnApprove_Click checks the general IsNonNominatedProcessEnabled flag.
                    if (POInfo.IsNonNominatedProcessEnabledSimple)
                    {
                        cboVendorOption.DataSource = VendorList;
                        cboVendorOption.DataBind();
                        // The blank first entry leaves no option selected, which
                        // ShowAltInvoicingParty reads as false and btnApprove_Click reports as an
                        // error.
                        cboVendorOption.Items.Insert(0, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the action control has actioned the item. The confirmation e-mail counts as
        /// an approval only when the action code equals the UserDecisionApproveCode setting; any
        /// other code is treated as a rejection.
        /// </summary>
        protected virtual void ActionedHandler(object sender, EventArgs e)
        {
            ActionedEventArgs args = (ActionedEventArgs)e;

            bool isApproved = args.ActionCode == SystemSetting.GetSetting( SystemSetting.SettingKey.UserDecisionApproveCode );

            POInfo.SendConfirmationEmail(false, UserSession.UserDetails.FirstName, UserSession.UserDetails.LastName, args.Comments, isApproved);
        }

        protected virtual void BeforeActionedHandler(object sender, EventArgs e)
        {
            ActionedEventArgs args = (ActionedEventArgs)e;
        }
        #endregion

        /// <summary>
        /// returns the value to determine whether to show release codes or not
        /// </summary>
        public bool ReleaseCodesFound
        {
            get
            {
                // Counts the bound repeater items, so it is false when the repeater was never
                // bound or the order had no codes.
                return (rptReleaseItems.Items.Count > 0);
            }
        }

        /// <summary>
        /// returns true if more then one row in the prev approvals
        /// </summary>
        public bool AtLeastOneApproval
        {
            get
            {
                // True with a single row; it stays false when previous approvals were not bound
                // because the setting is off.
                return (grdApprovedBy.Rows.Count > 0);
            }
        }

        /// <summary>
        /// returns true if the the setting to show the previous approvals is set to true.
        /// </summary>
        public bool ShowPrevApprovals
        {
            get
            {
                return (SystemSetting.GetSetting( SystemSetting.SettingKeyBoolean.ShowPrevApprovals ));
            }
        }

        /// <summary>
        /// returns the value used to determine whether the warning messages are to be displayed or not.
        /// </summary>
        /// 
        public bool ShowWarning
        {
            get
            {
                decimal warningLimit;
                warningLimit = SystemSetting.GetSetting( SystemSetting.SettingKeyDecimal.HighValueWarningAmt ); 
                // The warning shows only while the setting is on, it has not been accepted, and
                // the total is strictly above the limit: with a limit of 10000, a total of 12000
                // warns and a total of 10000 does not.
                return (SystemSetting.GetSetting( SystemSetting.SettingKeyBoolean.ShowHighValueWarning ) && (WarningPassed == false) && (warningLimit < POInfo.TotalPOValue));
            }
        }

        /// <summary>
        /// returns true if the purchase order has attachments
        /// </summary>
        public bool HasAttachments
        {
            get
            {
                return ctlAttach.HasData;
            }
        }

        public bool IsNonNominatedProcessEnabled
        {
            get { return (bool)PageStore["IsNonNominatedProcessEnabled"]; }
            set { PageStore["IsNonNominatedProcessEnabled"] = value; }
        }

        private PurchaseOrderData.tblVendorProcessOptionDataTable VendorList
        {
            get
            {
                // Loaded once per page instance and reused by the data binding and by
                // ShowAltInvoicingParty during that request.
                if (_VendorList == null)
                {
                    _VendorList = POInfo.GetVendorProcessOptionList();
                }
                return _VendorList;
            }
        }

        public bool ShowAltInvoicingParty
        {
            get
            {
                if (cboVendorOption.SelectedValue == string.Empty)
                { return false; }

                 
                // The selected value must parse as an integer and match a VendorProcessId row; the
                // first matching row's PartnerReqFlag decides whether the alternate invoicing
                // party input is shown.
                int processOption = int.Parse(cboVendorOption.SelectedValue);
                return (((PurchaseOrderData.tblVendorProcessOptionRow)VendorList.Select("VendorProcessId=" + processOption.ToString())[0]).PartnerReqFlag);
            }
        }

        public bool ShowOurRef
        {
            get
            {
                // Our Ref shown only if it has a value
                return POInfo.Header.Our_Ref != null && POInfo.Header.Our_Ref.Length > 0;
            }
        }

        /// <summary>
        /// returns/sets whether the warning had been passed or not
        /// </summary>
        private bool WarningPassed
        {
            get
            {
                // Defaults to false and is kept in PageStore, so an accepted warning stays
                // accepted across postbacks of this page.
                if (PageStore[this, "WarningPassed"] == null)
                    return (false);
                else
                    return ((bool)PageStore[this, "WarningPassed"]);
            }
            set { PageStore[this, "WarningPassed"] = value; }
        }

        #region " Events "

        #region line items

        protected void rptLineItems_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator items carry no data item and are skipped.
            if ((e.Item.ItemType != ListItemType.Item) && (e.Item.ItemType != ListItemType.AlternatingItem))
                return;

            SapConnector.BAPIEKPO poRow = (SapConnector.BAPIEKPO)e.Item.DataItem;

            // A line with a deletion indicator gets its delete marker's inline style cleared,
            // removing whatever style the markup gave it.
            if (!string.IsNullOrEmpty( poRow.Delete_Ind ))
            {
                HtmlGenericControl spanDelete = (HtmlGenericControl)e.Item.FindControl("spanDelete");
                spanDelete.Attributes.CssStyle.Clear();
            }
        }

        #endregion

        #region Assigned To

        protected void grdAssignTo_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType != DataControlRowType.DataRow)
                return;

            // In demo mode the second and third cells of each data row are masked with asterisks.
            if (SystemSetting.GetSetting( SystemSetting.SettingKeyBoolean.DemoMode ))
            {
                e.Row.Cells[1].Text = "******";
                e.Row.Cells[2].Text = "******";
            }
        }

        #endregion

        #region " Warning "

        /// <summary>
        /// handles the warning proceed button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void cmdProceed_click(object sender, EventArgs e)
        {
            logger.Info("Large value purchase order warning accepted by " + UserSession.UserDetails.UserId.ToString());
            // Once set, ShowWarning returns false on every later render of this page.
            WarningPassed = true;
        }

        #endregion

        #region SAP Action

        
        public bool SupportsRejections
        {
            get
            {
                // Rejections are offered only when the setting allows them and the non-nominated
                // process is off.
                return (SystemSetting.GetSetting( SystemSetting.SettingKeyBoolean.SupportRejections ) && !IsNonNominatedProcessEnabled);
            }
        }
        protected void btnApprove_Click(object sender, EventArgs e)
        {
            try
            {
                string vendorOption = string.Empty;
                
                // The standard password is required unless web SSO is on; the Windows password is
                // required under the login-ticket Windows password method.
                if (!this.IsSSOEnabledWeb && !txtPasswordStd.IsValidData)
                {
                    AddError(txtPasswordStd.ValidDataErrorReason);
                }

                if (IsWebSAPLoginTicketWinPwdMethod && !txtWinPasswordStd.IsValidData)
                {
                    AddError(txtWinPasswordStd.ValidDataErrorReason);
                }

                if (!txtComments.IsValidData)
                {
                    AddError(txtComments.ValidDataErrorReason);
                }

                // For non-nominated orders, an option must be chosen; an option whose
                // PartnerReqFlag is set also needs an alternate vendor, and otherwise its SAPValue
                // is sent.
                if ( IsNonNominatedProcessEnabled )
                {
                    if (cboVendorOption.SelectedValue == string.Empty)
                    {
                        AddError("Please select a non nominated vendor option before approving.");
                    }
                    else
                    {
                        int processOption = int.Parse(cboVendorOption.SelectedValue);
                        if ( POInfo.GetVendorProcessOptionRecord(processOption).PartnerReqFlag && txtAlternateVendor.Text == string.Empty)
                        {
                            AddError("Please select an alternate invoicing party before approving.");
                        }
                        else
                        {
                            vendorOption = POInfo.GetVendorProcessOptionRecord( processOption ).SAPValue;
                        }
                    }
                }

                List<string> releaseCodes = new List<string>();

                // Each checked box contributes the text of its label in the same row, and that
                // text is what is sent as the release code.
                foreach (RepeaterItem item in rptReleaseItems.Items)
                {
                    CheckBox releaseCode = (CheckBox)item.FindControl("chkReleaseCode");
                    Label releaseDisplay = (Label)item.FindControl("lblReleaseCode");

                    if (releaseCode.Checked)
                    {
                        releaseCodes.Add(releaseDisplay.Text);
                    }
                }

                if (releaseCodes.Count == 0)
                {
                    AddError( Resources.ExpressPO.PleaseSelectAtLeastOneReleaseCodeBeforeApproving );
                }

                //display any validation messages and then exit before actually doing the action
                if (HasValidationMessages)
                {
                    // Returning here skips the SAP call, so nothing is approved while any input
                    // error is shown.
                    WriteValidationMsg(messages, string.Empty);
                    return;
                }

                // Filled through the ref argument with SAP's return messages when the approval
                // fails.
                ReleasePO.BAPIRETURNTable returnMessages = new ReleasePO.BAPIRETURNTable();

                //do the approval
                if (!POInfo.ApprovePurchaseOrder(WorkflowItemId, ref returnMessages,
                    IsSSOEnabledWeb ? UserSession.UserDetails.UserName : UserSession.UserDetails.SAPUserName,
                    IsSSOEnabledWeb ? txtWinPasswordStd.Text : txtPasswordStd.Text, UserSession.UserDetails.FirstName, UserSession.UserDetails.LastName,
                    UserSession.UserDetails.UserId, WebAuthenticationMethod, Request, CacheEngineBase.Channel.Portal, txtComments.Text, IsAdminOrPowerUser, releaseCodes, IsNonNominatedProcessEnabled, vendorOption, txtAlternateVendor.Text))
                {
                    // Each return message becomes an error, prefixed with the code in brackets
                    // when a code is present: code E1 with message X gives "(E1) X".
                    foreach (ReleasePO.BAPIRETURN r in returnMessages)
                    {
                        AddError(
                            ((r.Code != null) && (r.Code != string.Empty) ? "(" + r.Code + ") " : string.Empty) +
                            r.Message);
                    }
                }

                // IsActioned is set only when no error was recorded, whether the errors came from
                // SAP or from an exception.
                if (!HasErrorMessages)
                {
                    IsActioned = true;
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and shown as a page error instead of leaving the page.
                logger.ErrorException(ex.Message, ex);
                AddError(ex.Message);
            }
            finally
            {
                // A finally block also runs after the early return above, so messages are written
                // again in that case, with the approval success text passed as well.
                WriteValidationMsg(messages, Resources.ExpressPO.POApprove_btnApprove_Click_The_purchase_order_has_successfully_been_approved);
            }
        }

        /// <summary>
        /// Uses the same password and comment checks as approval, but needs no release codes or
        /// vendor option.
        /// </summary>
        protected void btnReject_Click(object sender, EventArgs e)
        {
            try
            {
                if (!this.IsSSOEnabledWeb && !txtPasswordStd.IsValidData)
                {
                    AddError(txtPasswordStd.ValidDataErrorReason);
                }

                if (IsWebSAPLoginTicketWinPwdMethod && !txtWinPasswordStd.IsValidData)
                {
                    AddError(txtWinPasswordStd.ValidDataErrorReason);
                }

                if (!txtComments.IsValidData)
                {
                    AddError(txtComments.ValidDataErrorReason);
                }

                if (HasValidationMessages)
                {
                    WriteValidationMsg(messages, string.Empty);
                    return;
                }

                List<ValidationMsg> validationErrors;

                //do the rejection
                if (POInfo.RejectPurchaseOrder(WorkflowItemId, out validationErrors,
                    IsSSOEnabledWeb ? UserSession.UserDetails.UserName : UserSession.UserDetails.SAPUserName,
                    IsSSOEnabledWeb ? txtWinPasswordStd.Text : txtPasswordStd.Text, UserSession.UserDetails.FirstName, UserSession.UserDetails.LastName,
                    UserSession.UserDetails.UserId, WebAuthenticationMethod, Request, CacheEngineBase.Channel.Portal, txtComments.Text))
                {
                    IsActioned = true;

                }
                else
                {
                    //update the validation messages
                    ValidationMessages = validationErrors;
                }
            }
            catch (Exception ex)
            {
                logger.ErrorException(ex.Message, ex);
                AddError(ex.Message);
            }
            finally
            {
                WriteValidationMsg(messages, Resources.ExpressPO.POApprove_btnReject_Click_The_purchase_order_has_successfully_been_rejected);
            }
        }



        #endregion

        /// <summary>
        /// the the more details extender's resolve control id event to return the needed id
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void cpeMoreDetails_ResolveControlId(object sender, ResolveControlEventArgs e)
        {
            //loop through all the controls in the parent control
            foreach (Control c in ((CollapsiblePanelExtender)sender).Parent.Controls)
            {
                //check for the id
                if (c.ID == e.ControlID)
                {
                    //set the control and exit
                    e.Control = c;
                    return;
                }
            }
        }

        #endregion

        #region " Methods "

        protected void btnOK_Click(object sender, EventArgs e)
        {
            // Returns to the list page under the application path.
            Response.Redirect(AppPath + "Default.aspx");
        }
        #endregion

        #region " Properties "

        /// <summary>
        /// returns the purchase order status
        /// </summary>
        public int POStatus
        {
            get
            {
                // Defaults to 0 when nothing has been stored.
                if (PageStore[this, "POStatus"] == null)
                    return (0);
                else
                    return ((int)PageStore[this, "POStatus"]);
            }
            set { PageStore[this, "POStatus"] = value; }
        }

        /// <summary>
        /// returns/sets the purchase order number
        /// </summary>
        public string PONumber
        {
            get { return ((string)PageStore[this, "PONumber"]); }
            set { PageStore[this, "PONumber"] = value; }
        }

        /// <summary>
        /// returns true if the purchase order was found
        /// </summary>
        public bool POFound
        {
            get
            {
                // False when no order was loaded, for example when the first load found no queue
                // item.
                return (POInfo != null);
            }
        }

        /// <summary>
        /// returns the purchae order informaion object
        /// </summary>
        public ExpressApproval.BLayer.Helper.PurchaseOrderInfo POInfo
        {
            get { return ((ExpressApproval.BLayer.Helper.PurchaseOrderInfo)PageStore[this, "PurchaseOrderInfo"]); }
            set { PageStore[this, "PurchaseOrderInfo"] = value; }
        }

        /// <summary>
        /// returns true if the purchase order has header text or note on it
        /// </summary>
        public bool HasNotes
        {
            get
            {
                // True when either the header text or the header note is non-empty.
                return (!string.IsNullOrEmpty(POInfo.HeaderText) || !string.IsNullOrEmpty(POInfo.HeaderNote));
            }
        }

        /// <summary>
        /// returns the message shown if the purchase order is not found
        /// </summary>
        public string PurchaseOrderMessage
        {
            get
            {
                return "Purchase order not found";
            }
        }

        #endregion

    }
}
