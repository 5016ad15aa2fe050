using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Express.Common.Web.Helper;
using ExpressApproval.BLayer.Helper;
using ExpressApproval.Web.Helper;

namespace ExpressApproval.Web.Mobile.SalesOrder
{
    /// <summary>
    /// This page allows the user to show details on a specifiec Sales Order instance.  It expects to receive the Item Id (Sales Order Number) as a URL line name/value pair.
    /// </summary>
    public class SalesInfo : global::Express.Common.Web.Helper.ExpressPage
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Runs on every request, so a postback with no WorkflowItemId in the URL overwrites
            // the stored value with null.
            WorkflowItemId = this.Request.QueryString.Get("WorkflowItemId");
        }

        public string WorkflowItemId
        {
            get
            {
                return (string)PageStore[this, "WorkflowItemId"];
            }
            set
            {
                PageStore[this, "WorkflowItemId"] = value;
            }
        }

        /// <summary>
        /// Read-only here; this page depends on another page having put the sales order into the
        /// session first.
        /// </summary>
        public ExpressApproval.BLayer.Helper.SalesOrderInfo SalesOrderDetails
        {
            get
            {
                return (ExpressApproval.BLayer.Helper.SalesOrderInfo)this.Session["SalesOrderInfo" + WorkflowItemId];
            }
        }
    }
}
