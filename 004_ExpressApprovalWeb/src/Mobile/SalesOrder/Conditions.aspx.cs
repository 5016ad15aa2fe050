/*
 * Lists the pricing conditions of one sales order line item. The work item id and line number come
 * from the query string, and the order is read from the Session entry that the sales order approve
 * page stores under the same work item id.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ExpressApproval.BLayer.Helper;
using Express.Common.Web.Helper;

namespace ExpressApproval.Web.Mobile.SalesOrder
{
    public class Conditions : ExpressPage
    {
        protected Repeater rptConditions;

        protected void Page_Load(object sender, EventArgs e)
        {
            WorkflowItemId = Request.QueryString.Get("WorkflowItemId");
            LineItemNo = Request.QueryString.Get("LineItemNo");
            
            // If the session has no stored sales order, for example after it expires or when this
            // page is opened first, the Approve page loads it.
            if (SalesOrderDetails == null)
                Response.Redirect("Approve.aspx?WorkflowItemId=" + Server.UrlEncode(WorkflowItemId));
            // Response.Redirect ends the response, so this line only runs when a stored order
            // exists.
            rptConditions.DataSource = SalesOrderDetails.GetItemConditions(LineItemNo);

            rptConditions.DataBind();
        }

        #region Properties

        public string WorkflowItemId
        {
            get { return ((string)PageStore[this, "WorkflowItemId"]); }
            set { PageStore[this, "WorkflowItemId"] = value; }
        }

        public string LineItemNo
        {
            get { return ((string)PageStore[this, "LineItemNo"]); }
            set { PageStore[this, "LineItemNo"] = value; }
        }

        /// <summary>
        /// Read-only here; the key must match the one the approve page writes, "SalesOrderInfo"
        /// followed by the work item id.
        /// </summary>
        public SalesOrderInfo SalesOrderDetails
        {
            get { return ((SalesOrderInfo)Session["SalesOrderInfo" + WorkflowItemId]); }
        }

        #endregion
    }
}
