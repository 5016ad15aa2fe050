using System;
using Express.Common.Web.Helper;
using SAP.Connector;
using ExpressApproval.BLayer.Helper;
using ExpressApproval.Web.Helper;
using BLayerCommon;


namespace ExpressApproval.Web.Mobile.SalesOrder
{
    /// <summary>
    /// This page allows the user to bring up details on an individual line item in a specific sales order instance.  It expects to receive the Line Item ID as a query string name/value pair.
    /// </summary>
    public class LineItem : WorkflowApprovalPage
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl HeaderCaption;

        /// <summary>
        /// Runs on every request, postbacks included, so the line item is looked up again from the
        /// session each time.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            WorkflowItemId = this.Request.QueryString.Get("WorkflowItemId");
            this.LineItemNo = this.Request.QueryString.Get("item");
            // Without the order in the session (opened directly or after the session expired) the
            // Approve page loads it.
            if (SalesOrderDetails == null)
                Response.Redirect("Approve.aspx?WorkflowItemId=" + Server.UrlEncode(WorkflowItemId));
            // The item number comes straight from the query string; when "item" is absent the
            // lookup gets null, and nothing here checks the result.
            this.ItemDetails = SalesOrderDetails.GetItem(this.LineItemNo);


        }

        /// <summary>
        /// Read from session state, so this is null unless an earlier page stored a SalesOrderInfo
        /// under "SalesOrderInfo" and this work item id in the same session.
        /// </summary>
        public ExpressApproval.BLayer.Helper.SalesOrderInfo SalesOrderDetails
        {
            get
            {
                return (ExpressApproval.BLayer.Helper.SalesOrderInfo)this.Session["SalesOrderInfo" + WorkflowItemId];
            }
        }

        public string LineItemNo
        {
            get
            {
                return (string)PageStore[this, "LineItemNo"];
            }
            set
            {
                PageStore[this, "LineItemNo"] = value;
            }
        }

        public CommonRfcStructure ItemDetails
        {
            get
            {
                return (CommonRfcStructure)PageStore[this, "LineItemDetails"];
            }
            set
            {
                PageStore[this, "LineItemDetails"] = value;
            }
        }
    }
}
