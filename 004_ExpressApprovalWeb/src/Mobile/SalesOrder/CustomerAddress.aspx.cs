/*
 * Gives the customer address page the sales order that the approve page stored in Session for the
 * work item named in the query string; the page itself only records that id.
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
    public class CustomerAddress : ExpressPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Must be stored before SalesOrderDetails is read, because its Session key is built
            // from this id.
            WorkflowItemId = Request.QueryString.Get("WorkflowItemId");
            
        }

        #region Properties

        public string WorkflowItemId
        {
            get { return ((string)PageStore[this, "WorkflowItemId"]); }
            set { PageStore[this, "WorkflowItemId"] = value; }
        }

        public SalesOrderInfo SalesOrderDetails
        {
            // Returns null when the approve page has not stored this work item's order.
            get { return ((SalesOrderInfo)Session["SalesOrderInfo" + WorkflowItemId]); }
        }

        #endregion
    }
}
