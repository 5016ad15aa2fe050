/*
 * Approves or rejects a purchase order on mobile. On first load, Page_Load loads the order into
 * Session under the work item id and binds the line items, vendor options, attachments and release
 * codes. It also restores a vendor chosen on SelectVendor from the query string. The markup reads
 * the boolean properties to decide which sections to show. btnApprove_Click checks passwords,
 * comments, checked release codes and the non-nominated vendor choice before calling
 * ApprovePurchaseOrder; SAP return messages become errors. btnReject_Click runs a shorter check
 * before RejectPurchaseOrder. When the embedded action control actions the item, ActionedHandler
 * sends the confirmation email.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Logic = Common.Web.Logic;
using Common.Web.InputControls;
using CheckBox = System.Web.UI.WebControls.CheckBox;
using NLog;

namespace ExpressApproval.Web.Mobile.PurchaseOrder
{
	public partial class Approve : Web.Helper.WorkflowApprovalPage
	{
        private static Logger logger = LogManager.GetCurrentClassLogger();

		protected void Page_Load(object sender, EventArgs e)
		{
			// Set on every request, because the Session key behind POInfo is built from it.
			this.WorkflowItemId = Request.QueryString.Get("WorkflowItemId");

			// Wired before the postback return because event subscriptions do not survive between
			// requests, and the control raises these events during postbacks.
			ctlAction.ActionedItemEvent += new EventHandler(ActionedHandler);
			ctlAction.BeforeActionedItemEvent += new EventHandler(BeforeActionedHandler);

			if (IsPostBack)
				return;

			// Without a queue item nothing is loaded or bound, and POInfo stays whatever Session
			// already holds.
			if (this.UserQueueItem != null)
			{
				this.PONumber = this.UserQueueItem.ItemId;
				// Storing the order in Session under the work item id lets the Conditions,
				// LineItemDetails and SelectVendor pages of the same work item read the same object.
				this.POInfo = new BLayer.Helper.PurchaseOrderInfo(this.PONumber);

				rptLineItem.DataSource = POInfo.Items;
				rptLineItem.DataBind();

				this.IsNonNominatedProcessEnabled = this.POInfo.IsNonNominatedProcessEnabled;
				// The vendor dropdown is filled only for the simple non-nominated flag; its blank
				// first entry stands for no option chosen.
				if (this.POInfo.IsNonNominatedProcessEnabledSimple)
				{
					cboVendorOption.DataSource = VendorList;
					cboVendorOption.DataBind();
					cboVendorOption.Items.Insert(0, string.Empty);
				}
	
				// A VendorId in the query string marks a return from SelectVendor. The link shows
				// the id followed by its lookup description, and the vendor and option chosen
				// earlier are restored.
				if (Request.QueryString.Get("VendorId") != null)
				{
					lnkSelectVendor.InnerText = Request.QueryString.Get("VendorId") + this.F4GetLookupDesc("VENDOR", Request.QueryString.Get("VendorId"), Express.Common.Web.Helper.ExpressPage.F4LayoutFormat.Default);
					this.VendorId = Request.QueryString.Get("VendorId");
					cboVendorOption.SelectedValue = Request.QueryString.Get("VendorOption");
				}

				ctlAttach.Populate(BLayerCommon.SystemSetting.GetSetting(BLayerCommon.SystemSetting.SettingKey.PurchaseOrderFilePath), this.PONumber);

				// This runs only on a first load, after POInfo has been set above.
				if (!this.UserDecisionSupported)
				{
					rptReleaseItems.DataSource = this.POInfo.GetNextReleaseCodes();
					rptReleaseItems.DataBind();

                    // With no release codes the error is shown at once, before any approval is
                    // tried.
                    if (rptReleaseItems.Items.Count == 0)
                    {
                        this.AddError("ExpressApproval could not identify any release codes for this purchase order.");
                        WriteValidationMsg(messages, string.Empty);
                    }
				}
			}
		}

		public bool ReleaseCodesFound
		{
			get { return this.rptReleaseItems.Items.Count > 0; }
		}

		/// <summary>
		/// This getter has a side effect. An empty selection returns false. Otherwise the option
		/// row is found by VendorProcessId, and when it needs a partner the select-vendor link is
		/// pointed at SelectVendor. For example, option 2 gives "...&amp;VendorOption=2", so
		/// SelectVendor can return the choice.
		/// </summary>
		public bool ShowAltInvoicingParty
		{
			get 
			{
				if (this.cboVendorOption.SelectedValue == string.Empty)
					return false;

				int selectedVendorOption = int.Parse(this.cboVendorOption.SelectedValue);
				BLayer.Helper.PurchaseOrderData.tblVendorProcessOptionRow vendor = (BLayer.Helper.PurchaseOrderData.tblVendorProcessOptionRow)VendorList.Select("VendorProcessId=" + selectedVendorOption)[0];
				
				if(vendor.PartnerReqFlag)
					lnkSelectVendor.HRef = "SelectVendor.aspx?WorkflowItemId=" + WorkflowItemId + "&Id=" + this.PONumber + "&VendorOption=" + cboVendorOption.SelectedValue;

				return vendor.PartnerReqFlag;
			}
		}

		/// <summary>
		/// Cached per page instance, so the option list is fetched from POInfo at most once per
		/// request.
		/// </summary>
		BLayer.Helper.PurchaseOrderData.tblVendorProcessOptionDataTable _VendorList;
		BLayer.Helper.PurchaseOrderData.tblVendorProcessOptionDataTable VendorList
		{
			get 
			{
				if (_VendorList == null)
				{
					_VendorList = this.POInfo.GetVendorProcessOptionList();
				}

				return _VendorList;
			}
		}


		/// <summary>
		/// Shown only when the setting is on, the user has not yet accepted the warning, and the
		/// total strictly exceeds the threshold. A threshold of 10000 and a total of 10000 shows no
		/// warning.
		/// </summary>
		public bool ShowWarning
		{
			get 
			{
				return
					BLayerCommon.SystemSetting.GetSetting(BLayerCommon.SystemSetting.SettingKeyBoolean.ShowHighValueWarning)
					&& !this.WarningPassed
					&& BLayerCommon.SystemSetting.GetSetting(BLayerCommon.SystemSetting.SettingKeyDecimal.HighValueWarningAmt) <
					 this.POInfo.TotalPOValue;
			}
		}

		public bool HasAttachments
		{
			get { return ctlAttach.HasData; }
		}

		/// <summary>
		/// Reads false until cmdProceed_click stores true.
		/// </summary>
		private bool WarningPassed
		{
			get {
				if (this.PageStore[this, "WarningPassed"] == null)
					return false;

				return (bool)this.PageStore[this, "WarningPassed"];
			}
			set { this.PageStore[this, "WarningPassed"] = value; }
		}

        /// <summary>
        /// Stored under a key without the page, unlike the other stored values, and false when
        /// unset.
        /// </summary>
        public bool IsNonNominatedProcessEnabled
        {
            get { return this.PageStore["IsNonNominatedProcessEnabled"] as bool? ?? false; }
            set { this.PageStore["IsNonNominatedProcessEnabled"] = value; }
        }

        public string VendorId
        {
            get { return this.PageStore["VendorId"] == null ? string.Empty : (string)this.PageStore["VendorId"]; }
            set { this.PageStore["VendorId"] = value; }
        }

		/// <summary>
		/// Logs who accepted, then sets WarningPassed so ShowWarning turns false on this and later
		/// requests.
		/// </summary>
		protected void cmdProceed_click(object sender, EventArgs e)
		{
			logger.Info("Large value purchase order warning accepted by " + Express.Common.Web.Helper.UserSession.UserDetails.UserId);
			this.WarningPassed = true;
		}

		/// <summary>
		/// Each click flips the flag; an unset flag counts as false, so the first click sets it to
		/// true.
		/// </summary>
		protected void lnkComments_Click(object sender, EventArgs e)
		{
			this.CommentsFlag = !this.CommentsFlag;
		}

		public bool CommentsFlag
		{
			get 
			{
				if (this.PageStore[this, "CommentsFlag"] == null)
					return false;

				return (bool)this.PageStore[this, "CommentsFlag"];
			}
			set { this.PageStore[this, "CommentsFlag"] = value; }
		}

		/// <summary>
		/// Rejections are offered only when the setting allows them and the non-nominated process
		/// is off.
		/// </summary>
		public bool SupportsRejections
		{
			get
			{
				return BLayerCommon.SystemSetting.GetSetting(BLayerCommon.SystemSetting.SettingKeyBoolean.SupportRejections) && !this.IsNonNominatedProcessEnabled;
			}
		}

		public bool ShowOurRef
		{
			get {
					return this.POInfo.Header.Our_Ref != null && this.POInfo.Header.Our_Ref.Length > 0; 
			}
		}

		/// <summary>
		/// Errors added during the request are written out before rendering.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			if (this.HasErrorMessages)
				this.WriteValidationMsg(messages, string.Empty);

			base.OnPreRender(e);
		}

		public bool HasNotes
		{
			get { return !string.IsNullOrEmpty(this.POInfo.HeaderText) || !string.IsNullOrEmpty(this.POInfo.HeaderNote); }
		}

		#region "Store Objects"
		public string PONumber
		{
			get { return (string)PageStore[this, "PONumber"]; }
			set { PageStore[this, "PONumber"] = value; }
		}

		public ExpressApproval.BLayer.Helper.PurchaseOrderInfo POInfo
		{
			// The getter and setter use the Session key shared with the other purchase order
			// pages, one per work item.
			get { return (ExpressApproval.BLayer.Helper.PurchaseOrderInfo)Session["PurchaseOrderInfo" + WorkflowItemId]; }
			set { Session["PurchaseOrderInfo" + WorkflowItemId] = value; }

		}
		#endregion

		/// <summary>
		/// Every check adds to the error list first. Release codes are taken from the label text of
		/// checked rows only, and at least one is required.
		/// </summary>
		protected void btnApprove_Click(object sender, EventArgs e)
		{
			try
			{
				string sapValue = string.Empty;
				if (!IsSSOEnabledWeb && !txtPasswordStd.IsValidData)
					AddError(txtPasswordStd.ValidDataErrorReason);

				if (this.IsWebSAPLoginTicketWinPwdMethod && !txtWinPasswordStd.IsValidData)
					AddError(txtWinPasswordStd.ValidDataErrorReason);

				if (!txtComments.IsValidData)
					AddError(txtComments.ValidDataErrorReason);

				List<string> releaseCodes = new List<string>();

				foreach (RepeaterItem item in rptReleaseItems.Items)
				{
					CheckBox chk = (CheckBox)item.FindControl("chkReleaseCode");
					Label lbl = (Label)item.FindControl("lblReleaseCode");

					if (chk.Checked)
						releaseCodes.Add(lbl.Text);
				}

				if (releaseCodes.Count == 0)
					AddError(Resources.ExpressPO.PleaseSelectAtLeastOneReleaseCodeBeforeApproving);


                // In the non-nominated process an option is required. An option that needs a
                // partner also needs a VendorId chosen on SelectVendor; otherwise that option's
                // SAPValue is passed. Outside this process sapValue stays empty.
                if (IsNonNominatedProcessEnabled)
                {
                    if (this.cboVendorOption.SelectedValue == string.Empty)
                        AddError("Please select a non nominated vendor option before approving.");
                    else
                    {
                        int selected = int.Parse(this.cboVendorOption.SelectedValue);

                        bool partnerReq = this.POInfo.GetVendorProcessOptionRecord(selected).PartnerReqFlag;
                        if (partnerReq && this.VendorId == string.Empty)
                            AddError("Please select an alternate invoicing party before approving.");
                        else
                            sapValue = this.POInfo.GetVendorProcessOptionRecord(selected).SAPValue;
                    }
                }


				if (HasValidationMessages)
				{
					WriteValidationMsg(messages, string.Empty);
					return;
				}

				ReleasePO.BAPIRETURNTable messagesList = new ReleasePO.BAPIRETURNTable();


				// A false result turns each returned entry into an error, with its code in
				// brackets when present. Code "E01" with message "Locked" becomes "(E01) Locked",
				// and an empty code leaves just the message.
				if (!this.POInfo.ApprovePurchaseOrder(WorkflowItemId, ref messagesList
											  , (IsSSOEnabledWeb) ? Express.Common.Web.Helper.UserSession.UserDetails.UserName : Express.Common.Web.Helper.UserSession.UserDetails.SAPUserName
											  , (IsSSOEnabledWeb) ? txtWinPasswordStd.Text : txtPasswordStd.Text
											  , Express.Common.Web.Helper.UserSession.UserDetails.FirstName
											  , Express.Common.Web.Helper.UserSession.UserDetails.LastName
											  , Express.Common.Web.Helper.UserSession.UserDetails.UserId
											  , this.WebAuthenticationMethod
											  , Request
											  , BLayerCommon.CacheEngineBase.Channel.Web
											  , txtComments.Text
											  , this.IsAdminOrPowerUser
										      , releaseCodes
                                              , this.IsNonNominatedProcessEnabled
                                              , sapValue
                                              , this.VendorId))
				{
					foreach (ReleasePO.BAPIRETURN r in messagesList)
						AddError((!string.IsNullOrEmpty(r.Code) ? "(" + r.Code + ") " : string.Empty) + r.Message);

				}

				// The item counts as actioned only if no error of any kind was added during this
				// click.
				if (!this.HasErrorMessages)
					IsActioned = true;

			}
			catch (Exception ex)
			{
				logger.ErrorException(ex.Message, ex);
				this.AddError(ex.Message);
			}
			finally
			{
				// Runs on every exit from the try, including success, the validation return and
				// the catch.
				WriteValidationMsg(messages, string.Empty);
			}
		}

		/// <summary>
		/// Rejection checks only the password and comment fields; release codes and vendor options
		/// are not needed.
		/// </summary>
		protected void btnReject_Click(object sender, EventArgs e)
		{
			try
			{
				if (!IsSSOEnabledWeb && !txtPasswordStd.IsValidData)
					AddError(txtPasswordStd.ValidDataErrorReason);

				if (this.IsWebSAPLoginTicketWinPwdMethod && !txtWinPasswordStd.IsValidData)
					AddError(txtWinPasswordStd.ValidDataErrorReason);

				if (!txtComments.IsValidData)
					AddError(txtComments.ValidDataErrorReason);

				if (HasValidationMessages)
				{
					WriteValidationMsg(messages, string.Empty);
					return;
				}

				List<Common.Utility.ValidationMsg> msgList;

				if (this.POInfo.RejectPurchaseOrder(WorkflowItemId, out msgList
												, (IsSSOEnabledWeb) ? Express.Common.Web.Helper.UserSession.UserDetails.UserName : Express.Common.Web.Helper.UserSession.UserDetails.SAPUserName
												, (IsSSOEnabledWeb) ? txtWinPasswordStd.Text : txtPasswordStd.Text
												, Express.Common.Web.Helper.UserSession.UserDetails.FirstName
												, Express.Common.Web.Helper.UserSession.UserDetails.LastName
												, Express.Common.Web.Helper.UserSession.UserDetails.UserId
												, this.WebAuthenticationMethod
												, Request
                                                , BLayerCommon.CacheEngineBase.Channel.Web
                                                , txtComments.Text))
				{
					IsActioned = true;
				}
				else
				{
					// On failure the returned list replaces ValidationMessages, and IsActioned
					// stays unset.
					ValidationMessages = msgList;
				}
			}
			catch (Exception ex)
			{
                logger.ErrorException(ex.Message, ex);
                this.AddError(ex.Message);
			}
			finally
			{
				WriteValidationMsg(messages, string.Empty);
			}
		}

		/// <summary>
		/// The action counts as approval only when its code equals the configured approve code
		/// exactly, with case mattering. ActionCtl, by contrast, matches the codes ignoring case.
		/// The email is sent either way, with the flag telling approval from any other action.
		/// </summary>
		protected virtual void ActionedHandler(object sender, EventArgs e)
		{
			ExpressApproval.Web.Helper.ActionedEventArgs args = (ExpressApproval.Web.Helper.ActionedEventArgs)e;
			bool approved = (args.ActionCode == BLayerCommon.SystemSetting.GetSetting(BLayerCommon.SystemSetting.SettingKey.UserDecisionApproveCode));
			this.POInfo.SendConfirmationEmail(false
                , Express.Common.Web.Helper.UserSession.UserDetails.FirstName
                , Express.Common.Web.Helper.UserSession.UserDetails.LastName
				, args.Comments, approved);
		}

		protected virtual void BeforeActionedHandler(object sender, EventArgs e)
		{
			ExpressApproval.Web.Helper.ActionedEventArgs args = (ExpressApproval.Web.Helper.ActionedEventArgs)e;
		}
	}
}
