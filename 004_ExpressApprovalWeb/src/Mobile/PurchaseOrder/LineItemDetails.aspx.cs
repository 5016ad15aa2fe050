/*
 * Shows one line of a purchase order. Page_Load reads the order number, line number and work item
 * id from the query string and builds a back link to Approve. If Session lacks the order, it
 * redirects there at once. The line's item row and account assignment row are loaded from POInfo
 * on first use and kept in PageStore, so later reads do not query again.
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
	public partial class LineItemDetails : ExpressApproval.Web.Helper.WorkflowApprovalPage
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			this.PONumber = Request.QueryString.Get("Id");
			this.LineItem = Request.QueryString.Get("item");
			this.WorkflowItemId = Request.QueryString.Get("WorkflowItemId");
			lnkback.HRef = "Approve.aspx?" + Request.QueryString.ToString();
			// Without the order in Session (opened directly or after the session expired) the
			// Approve page loads it.
			if (POInfo == null)
				Response.Redirect(lnkback.HRef);
		}

		public string PONumber
		{
			get { return (string)PageStore[this, "PONumber"]; }
			set { PageStore[this, "PONumber"] = value; }
		}

		public bool IsDeleted
		{
			// A line is treated as deleted when its delete indicator holds any text at all.
			get { return !string.IsNullOrEmpty(this.ReqRow.Delete_Ind); }
		}

		public SapConnector.BAPIEKPO ReqRow
		{
			get
			{
				// Loaded on first read for the current LineItem; Page_Load must already have set
				// LineItem.
				if (PageStore[this, "ReqRow"] == null)
					this.ReqRow = POInfo.GetLineItemRecord(this.LineItem);

				return (SapConnector.BAPIEKPO)PageStore[this, "ReqRow"];				
			}
			set { PageStore[this, "ReqRow"] = value; }
		}

		public SapConnector.BAPIEKKN AcctAssnRow
		{
			get 
			{
				// Loaded lazily the same way as ReqRow, keyed by LineItem.
				if (PageStore[this, "AcctAssnRow"] == null)
					this.AcctAssnRow = POInfo.GetAccountAssignmentRecord(this.LineItem);

				return (SapConnector.BAPIEKKN)PageStore[this, "AcctAssnRow"];
			}
			set { PageStore[this, "AcctAssnRow"] = value; }
		}

		public ExpressApproval.BLayer.Helper.PurchaseOrderInfo POInfo
		{
			get { return (ExpressApproval.BLayer.Helper.PurchaseOrderInfo)Session["PurchaseOrderInfo" + WorkflowItemId]; }
		}

		public bool HasRequisition
		{
			// Always false.
			get { return false; }
		}

		public string LineItem
		{
			get { return (string)PageStore[this, "LineItem"]; }
			set { PageStore[this, "LineItem"] = value; }
		}
		


	}
}
