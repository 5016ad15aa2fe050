using System;
using Express.Common.Web.Helper;
using ExpressApproval.BLayer.Helper;
using ExpressApproval.Web.Helper;

namespace ExpressApproval.Web.Mobile.PurchaseRequisition
{
    /// <summary>
    /// This page allows the user to bring up details on an individual line item in a specific purchase requisition instance.  It expects to receive the Line Item ID as a query string name/value pair.
    /// </summary>
    public class LineItem : WorkflowApprovalPage
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl messages;
        protected Common.Web.Logic.Equal notFoundChk;
        protected System.Web.UI.HtmlControls.HtmlGenericControl Div2;
        protected Common.Web.Logic.Equal Equal1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divPOFound;
        protected System.Web.UI.HtmlControls.HtmlGenericControl POHeader;
        protected Common.Web.Logic.Equal chkNotes;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Runs on every request; the line number comes from "LineItemId", not "item" as on the
            // sales order page.
            WorkflowItemId = this.Request.QueryString.Get("WorkflowItemId");
            var lineItemId = this.Request.QueryString.Get("LineItemId");

            if (UserQueueItem != null)
            {
                PRNumber = UserQueueItem.ItemId;
                // PRInfo comes from the session filled by the requisition Approve page; when that
                // session entry is missing the Approve page loads it. A LineItemId not found in
                // the items list is not handled.
                if (PRInfo == null)
                    Response.Redirect("Approve.aspx?WorkflowItemId=" + Server.UrlEncode(WorkflowItemId));
                LineItemDetails = PRInfo.Items[PRInfo.Items.FindBy("PREQ_ITEM", lineItemId)];
            }


        }
        public string PRNumber
        {
            get
            {
                return (string)PageStore[this, "PRNumber"];
            }
            set
            {
                PageStore[this, "PRNumber"] = value;
            }
        }

        public ExpressApproval.BLayer.Helper.PurchaseRequisitionInfo PRInfo
        {
            get
            {
                return (ExpressApproval.BLayer.Helper.PurchaseRequisitionInfo)this.Session["PurchaseRequisitionInfo" + WorkflowItemId];
            }
            set
            {
                this.Session["PurchaseRequisitionInfo" + WorkflowItemId] = value;
            }
        }
        public GetDetails.BAPIEBAN LineItemDetails
        {
            get
            {
                return (GetDetails.BAPIEBAN)PageStore[this, "LineItemDetails"];
            }
            set
            {
                PageStore[this, "LineItemDetails"] = value;
            }
        }

    }
}
