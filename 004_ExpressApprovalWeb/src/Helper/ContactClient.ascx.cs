/*
 * User control that lets an approver email the creator of the current work item and records the
 * request. A Populate overload is called with the loaded document (a purchase order, sales order,
 * purchase requisition or shopping cart). It stores the document in PageStore and prefills the
 * creator's name and email from their SAP user profile. cmdSend_Click checks the address and the
 * message, then branches on the queue item's workflow type. Each branch sends the matching email
 * using the stored document and logs a clarification request. The stored document must therefore
 * match UserQueueItem.WorkflowType, because each branch reads the property for its own type.
 */
#region using

using System;
using Common.Security;
using Common.Utility;
using Common.Web.InputControls;
using Common.Web.Logic;
using BLayer = ExpressApproval.BLayer;
using Express.Common.Web.Objects;
using Express.Common.Web.Helper;

#endregion

namespace ExpressApproval.Web.Helper
{
    public partial class ContactClient : WorkflowApprovalCtl
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Reads the creator from the purchase order header. When no profile is found, the name and
        /// email fields keep whatever they already held.
        /// </summary>
        public void Populate(ExpressApproval.BLayer.Helper.PurchaseOrderInfo poInfo)
        {
            POInfo = poInfo;
            BLayerCommon.SAPUserProfile profile = null;
            BLayerCommon.SAPUser tblSapUser = new BLayerCommon.SAPUser();
            string username = POInfo.Header.Created_By;
            tblSapUser.GetProfile(username, out profile);

            if (profile != null)
            {
                this.lblName.Text = profile.FullName;
                this.txtEmailAddress.Text = profile.EmailAddress;
            }
        }

        public void Populate(ExpressApproval.BLayer.Helper.SalesOrderInfo soInfo)
        {
            SalesOrderDetails = soInfo;
            BLayerCommon.SAPUserProfile profile = null;
            // Sales order headers are read by column name, here 'Created_By'.
            string username = SalesOrderDetails.Header.GetString("Created_By");
            new BLayerCommon.SAPUser().GetProfile(username, out profile);

            if (profile != null)
            {
                this.lblName.Text = profile.FullName;
                this.txtEmailAddress.Text = profile.EmailAddress;
            }
        }

        public void Populate(ExpressApproval.BLayer.Helper.PurchaseRequisitionInfo prInfo)
        {
            PRInfo = prInfo;
            BLayerCommon.SAPUserProfile profile = null;
            BLayerCommon.SAPUser tblSapUser = new BLayerCommon.SAPUser();
            // The creator is taken from the first item, so the requisition must hold at least one
            // item or the indexing throws.
            string username = PRInfo.Items[0].Created_By;
            tblSapUser.GetProfile(username, out profile);

            if (profile != null)
            {
                this.lblName.Text = profile.FullName;
                this.txtEmailAddress.Text = profile.EmailAddress;
            }
        }

        public void Populate(BLayer.Helper.ShoppingCartNew cart)
        {
            ShoppingCartDetails = cart;
            BLayerCommon.SAPUserProfile profile = null;
            BLayerCommon.SAPUser tblSapUser = new BLayerCommon.SAPUser();
            // Shopping cart headers use the upper-case column name 'CREATED_BY'.
            string username = ShoppingCartDetails.Header.GetString("CREATED_BY");

            tblSapUser.GetProfile(username, out profile);

            if (profile != null)
            {
                this.lblName.Text = profile.FullName;
                this.txtEmailAddress.Text = profile.EmailAddress;
            }
        }

        /// <summary>
        /// Does the same profile lookup for a bare SAP user name, without storing any document.
        /// </summary>
        private void Populate(string creatorSapUserName)
        {
            //get the user creator email address
            BLayerCommon.SAPUserProfile profile = null;
            BLayerCommon.SAPUser tblSapUser = new BLayerCommon.SAPUser();

            tblSapUser.GetProfile(creatorSapUserName, out profile);

            if (profile != null)
            {
                this.lblName.Text = profile.FullName;
                this.txtEmailAddress.Text = profile.EmailAddress;
            }
        }

        /// <summary>
        /// Each document is kept in PageStore under its own key tied to this control, so the value
        /// set by Populate can be read back in cmdSend_Click.
        /// </summary>
        public BLayer.Helper.PurchaseOrderInfo POInfo
        {
            // The cast yields null when nothing has been stored under the key.
            get { return (BLayer.Helper.PurchaseOrderInfo)PageStore[this, "PurchaseOrderInfo"]; }
            set { PageStore[this, "PurchaseOrderInfo"] = value; }
        }

        public BLayer.Helper.ShoppingCartNew ShoppingCartDetails
        {
            get { return (BLayer.Helper.ShoppingCartNew)PageStore[this, "ShoppingCartNew"]; }
            set { PageStore[this, "ShoppingCartNew"] = value; }
        }

        public BLayer.Helper.PurchaseRequisitionInfo PRInfo
        {
            get { return (BLayer.Helper.PurchaseRequisitionInfo)PageStore[this, "PurchaseRequisitionInfo"]; }
            set { PageStore[this, "PurchaseRequisitionInfo"] = value; }
        }

        public BLayer.Helper.SalesOrderInfo SalesOrderDetails
        {
            get { return (BLayer.Helper.SalesOrderInfo)PageStore[this, "SalesOrderInfo"]; }
            set { PageStore[this, "SalesOrderInfo"] = value; }
        }

        protected void cmdSend_Click(object sender, EventArgs e)
        {

            try
            {
                // An empty or malformed address stops the send and shows the error in the popup's
                // message area.
                if (txtEmailAddress.Text == string.Empty || new UtilityHelper().ValidEmailAddress(txtEmailAddress.Text) == false)
                {
                    this.AddError("Please enter a valid email address");
                    WriteValidationMsg(emailmsgs, string.Empty);
                    return;
                }

                // A message is required, and the error text names the recipient shown in lblName.
                if (txtCommentsForward.Text == string.Empty)
                {
                    this.AddError("Please enter a message to " + lblName.Text + ".");
                    WriteValidationMsg(emailmsgs, string.Empty);
                    return;
                }

                // The branch is picked from the queue item's type. A type that matches no branch
                // sends nothing and writes no log entry.
                if (UserQueueItem.WorkflowType == ExpressApproval.BLayer.WorkflowTypeEnum.PurchaseOrder)
                {
                    BLayer.Email tblEmail = new BLayer.Email();
                    string purchaseOrderCreatorAddress = txtEmailAddress.Text;
                    string comment = txtCommentsForward.Text;

                    // The sender's name and address come from the signed-in user's session. The
                    // recipient comes from the editable address box, so it may differ from the
                    // prefilled profile address.
                    tblEmail.SendPurchaseOrderContactCreatorEmail(UserSession.UserDetails.FirstName, UserSession.UserDetails.LastName, UserSession.UserDetails.EmailAddress, POInfo, purchaseOrderCreatorAddress, comment);

                    //log the email action
                    BLayerCommon.Log tblLog = new BLayerCommon.Log();
                    string logComments = txtCommentsForward.Text;

                    // The log records the sender, the document's creator, the address actually
                    // used, the type name, the work item id and text, the purchase order number
                    // and the message.
                    tblLog.LogClarificationRequest(UserSession.UserDetails, POInfo.Header.Created_By, txtEmailAddress.Text, BLayer.WorkflowTypeEnum.PurchaseOrder.ToString(), this.UserQueueItem.WorkflowItemId, UserQueueItem.WorkflowItem.Wi_Text, POInfo.Header.Po_Number, logComments);
                }
                else if (UserQueueItem.WorkflowType ==  ExpressApproval.BLayer.WorkflowTypeEnum.SalesOrder)
                {
                    BLayer.Email tblEmail = new BLayer.Email();
                    string salesOrderCreatorAddress = txtEmailAddress.Text;
                    string comment = txtCommentsForward.Text;

                    tblEmail.SendSalesOrderContactUserEmail(UserSession.UserDetails.FirstName, UserSession.UserDetails.LastName, UserSession.UserDetails.EmailAddress, SalesOrderDetails, salesOrderCreatorAddress, comment);

                    //log the email action
                    BLayerCommon.Log tblLog = new BLayerCommon.Log();
                    string logComments = txtCommentsForward.Text;

                    // Sales orders log their SalesOrderId as the document reference.
                    tblLog.LogClarificationRequest(UserSession.UserDetails, SalesOrderDetails.Header.GetString("Created_By"), txtEmailAddress.Text, BLayer.WorkflowTypeEnum.SalesOrder.ToString(), UserQueueItem.WorkflowItemId, UserQueueItem.WorkflowItem.Wi_Text, SalesOrderDetails.SalesOrderId, logComments);
                }
                else if (UserQueueItem.WorkflowType == ExpressApproval.BLayer.WorkflowTypeEnum.PurchaseRequisition)
                {
                    BLayer.Email tblEmail = new BLayer.Email();
                    string purchaseRequisitionCreatorAddress = txtEmailAddress.Text;
                    string comment = txtCommentsForward.Text;

                    tblEmail.SendPurchaseRequisitionContactUserEmail(UserSession.UserDetails.FirstName, UserSession.UserDetails.LastName, UserSession.UserDetails.EmailAddress, PRInfo, purchaseRequisitionCreatorAddress, comment);

                    //log the email action
                    BLayerCommon.Log tblLog = new BLayerCommon.Log();
                    string logComments = txtCommentsForward.Text;

                    // Requisitions log the creator of the first item and the short PR number.
                    tblLog.LogClarificationRequest(UserSession.UserDetails, PRInfo.Items[0].Created_By, txtEmailAddress.Text, BLayer.WorkflowTypeEnum.PurchaseRequisition.ToString(), this.UserQueueItem.WorkflowItemId, UserQueueItem.WorkflowItem.Wi_Text, this.PRInfo.PRNumberShort, logComments);
                }
                else if (UserQueueItem.WorkflowType == ExpressApproval.BLayer.WorkflowTypeEnum.ShoppingCart)
                {
                    BLayer.Email tblEmail = new BLayer.Email();
                    string shoppingCartCreatorAddress = txtEmailAddress.Text;
                    string comment = txtCommentsForward.Text;

                    tblEmail.SendShoppingCartContactUserConfirmationEmail(UserSession.UserDetails.FirstName, UserSession.UserDetails.LastName, UserSession.UserDetails.EmailAddress, ShoppingCartDetails, shoppingCartCreatorAddress, comment);

                    //log the email action
                    BLayerCommon.Log tblLog = new BLayerCommon.Log();
                    string logComments = txtCommentsForward.Text;

                    // Shopping carts log the cart id as the document reference.
                    tblLog.LogClarificationRequest(UserSession.UserDetails, ShoppingCartDetails.Header.GetString("CREATED_BY"), txtEmailAddress.Text, BLayer.WorkflowTypeEnum.ShoppingCart.ToString(), this.UserQueueItem.WorkflowItemId, UserQueueItem.WorkflowItem.Wi_Text,this.ShoppingCartDetails.ShoppingCartId, logComments);
                }

            }
            catch (Exception ex)
            {
                // Failures while sending or logging are written to the logger and added to the
                // control's errors.
                logger.ErrorException(ex.Message, ex);
                this.AddError(ex.Message);
            }
            finally
            {
                // The finally block runs on every path, including the validation returns and
                // caught errors. It re-shows the popup and writes the message area, with the sent
                // text given as the success message.
                ApprovePopupClient.Show();
                WriteValidationMsg(emailmsgs, "The email has been sent to " + txtEmailAddress.Text + ".");
            }
        }
    }
}
