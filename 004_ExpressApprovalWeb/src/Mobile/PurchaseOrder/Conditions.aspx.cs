/*
 * Shows a purchase order's conditions. Page_Load reads the order number and work item id from the
 * query string and sets the header. It points the back link at Approve with the same query string,
 * so the same work item reopens. POInfo only reads the order that Approve stored in Session under
 * that work item id, and is null when Session lacks it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ExpressApproval.Web.Mobile.PurchaseOrder
{
	public partial class Conditions : Express.Common.Web.Helper.ExpressPage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			this.PONumber = Request.QueryString.Get("Id");
			this.WorkflowItemId = Request.QueryString.Get("WorkflowItemId");
			POHeader.InnerText = string.Format(Resources.ExpressPO.PurchaseOrder0, PONumber);
			// Copying the whole query string keeps WorkflowItemId and Id on the way back.
			lnkback.HRef = "Approve.aspx?" + Request.QueryString?.ToString();
		}

		#region "Page Store Objects"
		public string PONumber
		{
			get { return (string)PageStore[this, "PONumber"]; }
			set { PageStore[this, "PONumber"] = value; }
		}

		public string WorkflowItemId
		{
			get { return (string)PageStore[this, "WorkflowItemId"]; }
			set { PageStore[this, "WorkflowItemId"] = value; }
		}

		public ExpressApproval.BLayer.Helper.PurchaseOrderInfo POInfo
		{
			get { return (ExpressApproval.BLayer.Helper.PurchaseOrderInfo)Session["PurchaseOrderInfo" + WorkflowItemId]; }
		}
		#endregion
	}
}
