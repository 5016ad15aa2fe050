using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ExpressApproval.BLayer.Helper;
using BLayerCommon;
using Express.Common.Web.Helper;
using SAP.Connector;
using SapConnector;
using BLayer;
using ExpressApproval.Web.Helper;
using NLog;

namespace ExpressApproval.Web.Mobile.SalesOrder
{
    /// <summary>
    /// Mobile approval page for a sales order. The order is kept in Session, under the work item id,
    /// so that the conditions and customer address pages can read it.
    /// </summary>
    public class Approve : WorkflowApprovalPage
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        protected Common.Web.Logic.Equal Equal3;
        protected HtmlGenericControl messages;
        protected Common.Web.Logic.Equal approved;
        protected Common.Web.Logic.Equal notFoundChk;
        protected HtmlGenericControl Div2;
        protected Common.Web.Logic.Equal Equal1;
        protected HtmlGenericControl divPOFound;
        protected HtmlGenericControl POHeader;
        protected Common.Web.Logic.Equal lgcReason;
        protected Common.Web.Logic.Equal Equal6;
        protected Common.Web.Logic.Equal lgcNotifyClient1;
        protected Common.Web.Logic.Equal lgcForward;
        protected Common.Web.Logic.Equal Equal8;
        protected Common.Web.Logic.Equal lgcCanForward;
        protected Common.Web.Logic.Equal Equal10;
        protected Express.Common.Web.Helper.AttachmentsView ctlAttach;
        protected Literal Literal8;
        protected Repeater rptLineItem;
        protected ExpressApproval.Web.Mobile.Helper.ActionCtl ctlAction;

        #region "Events"

        protected void Page_Load(object sender, EventArgs e)
        {
            // Attached on every load, because event wiring does not survive a postback.
            ctlAction.ActionedItemEvent += new EventHandler(ActionedHandler);

            WorkflowItemId = Request.QueryString.Get("WorkflowItemId");
            if (!IsPostBack)
            {
                if (UserQueueItem != null)
                {
                    // This overwrites the Session copy of this work item, so the related pages show
                    // the order as last opened for it.
                    SalesOrderDetails = new SalesOrderInfo(UserQueueItem.WorkflowItemId,UserQueueItem.ItemId);

                    rptLineItem.DataSource = SalesOrderDetails.Items;
                    rptLineItem.DataBind();
                    ctlAttach.Populate(SystemSetting.GetSetting(SystemSetting.SettingKey.SalesOrderFilePath), SalesOrderDetails.SalesOrderId);
                }

            }
        }


        #endregion

        #region Properties
        protected void lnkComments_Click(object sender, EventArgs e)
        {
            // Toggles the flag in PageStore, so each click flips whether comments are shown.
            CommentsFlag = !CommentsFlag;

        }

        #region CommentOnOff
        /// <summary>
        /// returns/sets the notes flag
        /// </summary>
        public bool CommentsFlag
        {
            get
            {
                if (PageStore[this, "CommentsFlag"] == null)
                    return (false);
                else
                    return ((bool)PageStore[this, "CommentsFlag"]);
            }
            set { PageStore[this, "CommentsFlag"] = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {

            //show the validation messages if there are any
            if (HasErrorMessages)
            {
                WriteValidationMsg(messages, string.Empty);
            }

            base.OnPreRender(e);
        }
        #endregion
        /// <summary>
        /// returns the complete information about the item
        /// </summary>
        public SalesOrderInfo SalesOrderDetails
        {
            get { return ((SalesOrderInfo)Session["SalesOrderInfo" + WorkflowItemId]); }
            set { Session["SalesOrderInfo" + WorkflowItemId] = value; }
        }

        #endregion
        /// <summary>
        /// returns true if the sales order has attachments
        /// </summary>
        public bool HasAttachments
        {
            get
            {
                return ctlAttach.HasData;
            }
        }
        protected virtual void ActionedHandler(object sender, EventArgs e)
        {
            ActionedEventArgs args = (ActionedEventArgs)e;

            // The action counts as an approval only when its code equals the UserDecisionApproveCode setting.
            bool isApproved = args.ActionCode == SystemSetting.GetSetting( SystemSetting.SettingKey.UserDecisionApproveCode );

            new ExpressApproval.BLayer.Email().SendSalesOrderCreatorConfirmationEmail(UserSession.UserDetails.FirstName, UserSession.UserDetails.LastName, this.SalesOrderDetails, args.Comments, isApproved);
        }

        #region Properties

        /// <summary>
        /// returns true if the the sales order contains valid notes
        /// </summary>
        public bool HasNotes
        {
            get
            {
                // The Header string values are compared against string.Empty, so a null value
                // counts as present.
                return SalesOrderDetails.GetHeaderNote() != string.Empty || SalesOrderDetails.GetFormHeaderNote() != string.Empty;
            }
        }
        /// <summary>
        /// returns true if there is an order reason
        /// </summary>
        public bool HasOrderReason
        {
            get
            {
                return SalesOrderDetails.Header.GetString("Ord_Reason") != string.Empty;
            }
        }

        /// <summary>
        /// returns true if there is an referenece document no
        /// </summary>
        public bool HasReferenceNo
        {
            get
            {
                return SalesOrderDetails.Header.GetString("Ref_Doc") != string.Empty;
            }
        }
        #endregion
    }
    
}
