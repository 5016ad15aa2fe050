/*
 * Lets a user approve or reject a purchase requisition, either its chosen line items or the whole
 * document under one overall release code. On the first request, Page_Load loads the requisition
 * into session state keyed by work item id, fetches the next release codes and binds the line item
 * repeater. The repeater's item-bound handler then tags each row with its item number and release
 * status. On postback, the Approve and Reject buttons validate the password and comment fields and
 * read the checked rows as "item|code" strings. They then pass the action to the requisition
 * object and write the outcome into the messages element.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Common.Utility;
using Express.Common.Web.Helper;
using Express.Common.Web.InputControls;
using ExpressApproval.BLayer.Helper;
using ExpressApproval.Web.Helper;
using BLayerCommon;
using BLayer = global::BLayer;
using SAP.Connector;
using Common.Web.InputControls;
using CheckBox = System.Web.UI.WebControls.CheckBox;
using NLog;

namespace ExpressApproval.Web.Mobile.PurchaseRequisition
{

    /// <summary>
    /// This page allows the user to Approve a Purchase Requisition. It expects to recieve the Workflow Item Id as a URL query string name/value pair.  Various actions are possible
    /// <list type="bullet">
    /// <item><description>Depending on user profile, approve the entire PR without entering password which would be an SSO Case. </description></item>
    /// <item><description>Depending on user profile, approve the entire PR after entering password which would be a NON SSO Case. </description></item>
    /// </list>
    /// </summary>
    public class Approve : WorkflowApprovalPage
    {
        /// <summary>
        /// One logger shared by every instance of the page; both button handlers and Page_Load log
        /// caught exceptions here.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Filled only during the first request and only when user decisions are not supported. The
        /// item-bound handler reads it during that same request's DataBind; it is not kept for
        /// postbacks.
        /// </summary>
        private DataTable ReleaseCodes;
        protected Common.Web.Logic.Equal Equal3;
        protected System.Web.UI.HtmlControls.HtmlGenericControl messages;
        protected Common.Web.Logic.Equal approved;
        protected Common.Web.Logic.Equal notFoundChk;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Div2;
        protected Common.Web.Logic.Equal Equal1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divPOFound;
        protected System.Web.UI.HtmlControls.HtmlGenericControl POHeader;
        protected System.Web.UI.WebControls.Repeater rptLineItems;
        protected Common.Web.Logic.Equal Equal10;
        protected global::Express.Common.Web.Helper.AttachmentsView ctlAttach;
        protected global::ExpressApproval.Web.Mobile.Helper.ActionCtl ctlAction;
        protected Common.Web.Logic.Equal chkUD;
        protected Common.Web.Logic.Equal Equal5;
        protected System.Web.UI.WebControls.Literal Literal1;
        protected Common.Web.Logic.Equal lgcOverall;
        protected Common.Web.Logic.Equal SSOEnabledCheck;
        protected System.Web.UI.WebControls.Literal Literal2;
        protected System.Web.UI.WebControls.Literal Literal3;
        protected UserPasswordCtl txtPasswordStd;
        protected Common.Web.Logic.Equal Equal2;
        protected System.Web.UI.WebControls.Literal Literal4;
        protected Common.Web.Logic.Equal Equal9;
        protected UserPasswordCtl txtWinPasswordStd;
        protected Common.Web.Logic.Equal Equal8;
        protected System.Web.UI.WebControls.LinkButton lnkComments;
        protected Common.Web.Logic.Equal Equal4;
        protected System.Web.UI.WebControls.Literal Literal5;
        protected Common.Web.InputControls.TextBox txtComments;
        protected System.Web.UI.WebControls.Button btnApprove;
        protected Common.Web.Logic.Equal Equal6;
        protected System.Web.UI.WebControls.Button btnReject;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Subscribed on every request, postbacks included, so the action control can raise
            // ActionedItemEvent to this page whenever it fires.
            ctlAction.ActionedItemEvent += ActionedHandler;
            // Read on every request because PRInfo's session key is built from WorkflowItemId. It
            // must be set before PRInfo is touched.
            WorkflowItemId = this.Request.QueryString.Get("WorkflowItemId");
            if (!IsPostBack)
            {
                if (UserQueueItem != null)
                {
                    PRNumber = UserQueueItem.ItemId;
                    // Assigning PRInfo stores the new requisition in session, which is where the
                    // button handlers on later postbacks read it from.
                    PRInfo = new PurchaseRequisitionInfo(PRNumber, UserDecisionSupported);

                    if (!UserDecisionSupported)
                    {
                        // Release codes are only fetched when user decisions are unsupported. In
                        // the other case, ReleaseCodes stays null and the item-bound handler skips
                        // its release code logic.
                        ReleaseCodes = PRInfo.GetNextReleaseCodes();
                        if (ReleaseCodes.Rows.Count > 0)
                        {
                            // Only the first row's OverallApproval flag decides whether the
                            // requisition is released as a whole.
                            PRInfo.IsOverallRelease = (bool)ReleaseCodes.Rows[0]["OverallApproval"];
                        }
                    }
                    //Will display a PR's attachements
                    ctlAttach.Populate(SystemSetting.GetSetting(SystemSetting.SettingKey.ReqAttachmentRepository), PRInfo.PRNumberShort);

                    // handle line item level approvals
                    var items = new List<GetDetails.BAPIEBAN>();
                    // For item-level approval, only the line item this work item points to is
                    // shown.
                    if (!PRInfo.IsHeaderLevelApproval)
                    {
                        try
                        {
                            // The item number is the last five characters of the queue item id;
                            // for example, an id ending in "00020" selects PREQ_ITEM "00020". An
                            // id shorter than five characters makes Substring throw, so the
                            // exception is logged and the repeater falls back to every item.
                            items.Add(PRInfo.Items[PRInfo.Items.FindBy("PREQ_ITEM", UserQueueItem.ItemId.Substring(UserQueueItem.ItemId.Length - 5, 5))]);
                            rptLineItems.DataSource = items;
                        }
                        catch (Exception ex)
                        {
                            logger.LogException(LogLevel.Error, ex.Message, ex);
                        }
                    }
                    // Still null after header-level approval, or when the single-item lookup threw
                    // before the assignment, so every line item is bound instead.
                    if (rptLineItems.DataSource == null)
                    {
                        rptLineItems.DataSource = PRInfo.Items;
                    }
                    // Binding raises ItemDataBound once per row, which is where
                    // rptLineItems_ItemDataBound reads ReleaseCodes. ReleaseCodes must therefore
                    // already be filled at this point.
                    rptLineItems.DataBind();

                }
            }
        }



        protected override void OnPreRender(EventArgs e)
        {
            if (HasErrorMessages)
            {
                WriteValidationMsg(messages, string.Empty);
            }

            base.OnPreRender(e);
        }

        /// <summary>
        /// Runs after the action control reports an action. The requisition creator gets a
        /// confirmation email whichever action was taken, and the flag tells the email whether it
        /// was an approval.
        /// </summary>
        protected virtual void ActionedHandler(object sender, EventArgs e)
        {
            var args = (ActionedEventArgs)e;

            // Approved only when the returned action code equals the configured user decision
            // approve code. Any other code, such as a rejection, counts as not approved.
            bool approved = (args.ActionCode == SystemSetting.GetSetting(SystemSetting.SettingKey.UserDecisionApproveCode));
            ExpressApproval.BLayer.Email email = new ExpressApproval.BLayer.Email();
            email.SendPurchaseRequisitionCreatorConfirmationEmail(UserSession.UserDetails.FirstName, UserSession.UserDetails.LastName, PRInfo, args.Comments, approved);
        }

        /// <summary>
        /// Reflects whatever ctlAttach.Populate loaded in Page_Load.
        /// </summary>
        public bool HasAttachments
        {
            get
            {
                return ctlAttach.HasData;
            }
        }

        /// <summary>
        /// Reads through PRInfo, so it depends on the session entry for the current WorkflowItemId
        /// existing.
        /// </summary>
        public bool IsOverallRelease
        {
            get { return PRInfo.IsOverallRelease; }
        }

        public string PRNumber
        {
            get
            {
                // Kept per page in PageStore, not in the URL.
                return (string)PageStore[this, "PRNumber"];
            }
            set
            {
                PageStore[this, "PRNumber"] = value;
            }
        }

        /// <summary>
        /// The requisition is kept in session under the same key that the purchase requisition
        /// LineItem page reads, one per work item, so that page shows the requisition loaded here.
        /// </summary>
        public PurchaseRequisitionInfo PRInfo
        {
            get
            {
                return (PurchaseRequisitionInfo)this.Session["PurchaseRequisitionInfo" + WorkflowItemId];
            }
            set
            {
                this.Session["PurchaseRequisitionInfo" + WorkflowItemId] = value;
            }
        }

        public bool ReleaseCodesFound
        {
            get
            {
                return true;
            }
        }

        public bool CommentsFlag
        {
            get
            {
                // An unset flag counts as false, so the comments area starts closed until
                // lnkComments is first clicked.
                if (PageStore[this, "CommentsFlag"] == null)
                {
                    return false;
                }
                else
                {
                    return (bool)PageStore[this, "CommentsFlag"];
                }
            }
            set
            {
                PageStore[this, "CommentsFlag"] = value;
            }
        }

        // check if approver has manual entry permissions to reject line Items of a requisition
        public bool SupportsRejections
        {
            get
            {
                // Both conditions must hold: the configured switch must be on and the requisition
                // must not be under overall release. An overall release only allows the single
                // overall code.
                return SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SupportRejections) && !PRInfo.IsOverallRelease;
            }
        }

        /// <summary>
        /// The fields are validated first; every failure is collected before anything is sent. The
        /// call then goes to the item-level or overall approval depending on
        /// PRInfo.IsOverallRelease. The finally block writes the messages element on every exit
        /// path.
        /// </summary>
        protected void btnApprove_Click(object sender, EventArgs e)
        {
            try
            {
                // A password is required only when web SSO is off. The Windows password is checked
                // separately when the login ticket Windows password method is active.
                if (!IsSSOEnabledWeb && !txtPasswordStd.IsValidData)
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

                var selectedItemsList = new List<string>();
                selectedItemsList = GetSelectedItemsList();
                // With no checked rows there is nothing to approve; this also guards
                // selectedItemsList[0] in the overall branch below.
                if (selectedItemsList.Count == 0)
                {
                    AddError("Please select at least one release code before approving");
                }

                // Any collected error stops the handler here before the approval call is made.
                if (HasValidationMessages)
                {
                    WriteValidationMsg(messages, string.Empty);
                    return;
                }

                bool retVal;

                var returnMessages = new List<ValidationMsg>();

                if (!PRInfo.IsOverallRelease)
                {
                    // Under SSO, the user's login name and Windows password are sent; otherwise,
                    // the SAP user name and SAP password are sent. Every selected "item|code"
                    // entry is passed through.
                    retVal = PRInfo.ApprovePurchaseReq(UserQueueItem.WorkflowItemId,
                                                                              ref returnMessages,
                                                                              IsSSOEnabledWeb ? UserSession.UserDetails.UserName : UserSession.UserDetails.SAPUserName,
                                                                              IsSSOEnabledWeb ? txtWinPasswordStd.Text : txtPasswordStd.Text,
                                                                              UserSession.UserDetails,
                                                                              WebAuthenticationMethod,
                                                                              Request,
                                                                              CacheEngineBase.Channel.PRMobile,
                                                                              txtComments.Text,
                                                                              selectedItemsList);


                }
                else
                {
                    // Only the first checked entry counts, and its release code is the text after
                    // the pipe; for example, "00010|R1" yields "R1".
                    string overallReleaseCode = selectedItemsList[0].Split('|')[1];
                    retVal = PRInfo.ApproveOverallPurchaseReq(UserQueueItem.WorkflowItemId,
                                                                              ref returnMessages,
                                                                              IsSSOEnabledWeb ? UserSession.UserDetails.UserName : UserSession.UserDetails.SAPUserName,
                                                                              IsSSOEnabledWeb ? txtWinPasswordStd.Text : txtPasswordStd.Text,
                                                                              UserSession.UserDetails,
                                                                              WebAuthenticationMethod,
                                                                              Request,
                                                                              CacheEngineBase.Channel.PRMobile,
                                                                              txtComments.Text,
                                                                              overallReleaseCode);

                }

                // On failure, the returned messages replace the page's validation messages so the
                // finally block shows them.
                if (retVal == false)
                {
                    ValidationMessages = returnMessages;
                }

                // The item is marked actioned only when no error message is queued, including any
                // that came back from the call above.
                if (!HasErrorMessages)
                {
                    IsActioned = true;
                }
            }
            catch (Exception exp)
            {
                // The exception text is both logged and shown to the user as an error.
                logger.ErrorException(exp.Message, exp);
                AddError(exp.Message);
            }
            finally
            {
                WriteValidationMsg(messages, string.Empty);
            }
        }

        /// <summary>
        /// Walks every repeater row and collects an entry for each checked box as
        /// "lineItemNo|releaseCode". Both values come from the controls filled in
        /// rptLineItems_ItemDataBound. Rejected or released rows were unchecked and hidden there,
        /// so they normally never appear.
        /// </summary>
        private List<string> GetSelectedItemsList()
        {
            var selectedItems = new List<string>();
            foreach (RepeaterItem item in rptLineItems.Items)
            {
                var hiddenLineItem = (HiddenField)item.FindControl("hiddenLineItem");
                var lineItemNo = hiddenLineItem.Value;
                var chkSelected = (CheckBox)item.FindControl("chkSelected");
                if (chkSelected.Checked)
                {
                    var lblReleaseCode = (Label)item.FindControl("lblReleaseCode");
                    selectedItems.Add(lineItemNo + "|" + lblReleaseCode.Text);
                }
            }
            return selectedItems;
        }

        protected void rptLineItems_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator rows have no data item, so only item and alternating
            // item rows are processed.
            if ((e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem))
            {
                var hiddenLineItem = (HiddenField)e.Item.FindControl("hiddenLineItem");
                var requisitionItem = (GetDetails.BAPIEBAN)e.Item.DataItem;
                // The hidden field carries the item number across postbacks, where
                // GetSelectedItemsList reads it back.
                hiddenLineItem.Value = requisitionItem.Preq_Item;

                if (!UserDecisionSupported)
                {
                    var lblReleaseCode = (Label)e.Item.FindControl("lblReleaseCode");
                    var lblDesciption = (Label)e.Item.FindControl("lblDesciption");
                    var chkSelected = (CheckBox)e.Item.FindControl("chkSelected");

                    DataRow[] rows;
                    // Finds this item's release code row by matching the LineItemNo column to the
                    // item number as text.
                    rows = ReleaseCodes.Select("LineItemNo='" + requisitionItem.Preq_Item + "'");
                    // With no matching row, the item has no pending release code and is shown as
                    // already released.
                    if (rows.GetLongLength(0) > 0)
                    {
                        // IsRejected is parsed from its string form, so the column text must read
                        // as True or False.
                        if (Convert.ToBoolean(rows[0]["IsRejected"].ToString()))
                        {
                            lblReleaseCode.Text = "Rejected";
                            chkSelected.Checked = false;
                            // Rejected items cannot be selected, which keeps them out of
                            // GetSelectedItemsList.
                            chkSelected.Visible = false;
                            lblDesciption.Text = "Status: ";
                        }
                        else
                        {
                            lblReleaseCode.Text = rows[0]["ReleaseCode"].ToString();
                        }
                    }
                    else
                    {
                        lblReleaseCode.Text = "Released";
                        lblDesciption.Text = "Status: ";
                        chkSelected.Checked = false;
                        chkSelected.Visible = false;
                    }

                    // Under overall release the checkboxes are read-only, because the whole
                    // requisition is released with one code.
                    chkSelected.Enabled = !PRInfo.IsOverallRelease;
                }
            }
        }

        /// <summary>
        /// Uses the same validation as approval, except that the selection message refers to line
        /// items. On success, the item is marked actioned; on failure, the returned messages are
        /// shown.
        /// </summary>
        protected void btnReject_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsSSOEnabledWeb && !txtPasswordStd.IsValidData)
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

                var selectedItemsList = new List<string>();
                selectedItemsList = GetSelectedItemsList();
                if (selectedItemsList.Count == 0)
                {
                    AddError("Please select at least one line item before rejecting");
                }

                if (HasValidationMessages)
                {
                    WriteValidationMsg(messages, string.Empty);
                    return;
                }
                List<ValidationMsg> returnMessages;
                // Rejection sends the user's first name, last name and user id instead of the
                // whole user details object that approval uses.
                if (!PRInfo.RejectPurchaseReq(UserQueueItem.WorkflowItemId,
                                                                        out returnMessages,
                                                                        IsSSOEnabledWeb ? UserSession.UserDetails.UserName : UserSession.UserDetails.SAPUserName,
                                                                        IsSSOEnabledWeb ? txtWinPasswordStd.Text : txtPasswordStd.Text,
                                                                        UserSession.UserDetails.FirstName,
                                                                        UserSession.UserDetails.LastName,
                                                                        UserSession.UserDetails.UserId,
                                                                        WebAuthenticationMethod,
                                                                        this.Request,
                                                                        CacheEngineBase.Channel.PRMobile,
                                                                        txtComments.Text, selectedItemsList))
                {
                    ValidationMessages = returnMessages;
                }
                else
                {
                    IsActioned = true;
                }
            }
            catch (Exception exp)
            {
                logger.ErrorException(exp.Message, exp);
                AddError(exp.Message);
            }
            finally
            {
                // Runs on every exit, including the early validation return and after an
                // exception. The second argument is passed to WriteValidationMsg in every case.
                WriteValidationMsg(messages, "This requisition has successfully been rejected");
            }
        }

        /// <summary>
        /// Each click flips the stored flag, so repeated clicks open and close the comments area in
        /// turn.
        /// </summary>
        protected void lnkComments_Click(object sender, EventArgs e)
        {
            CommentsFlag = !CommentsFlag;
        }
    }
}
