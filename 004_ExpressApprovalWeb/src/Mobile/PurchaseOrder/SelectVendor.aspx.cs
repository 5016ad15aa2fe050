/*
 * Lets the user pick an alternate invoicing party for a purchase order. Vendors come from the
 * cached VENDOR lookup, optionally filtered by name and id prefixes, and are copied into a
 * two-column table. The base class's GetPagedData pages that table into the repeater. Page_Load
 * keeps the work item, order number and vendor option from the query string. When a Page parameter
 * arrives, it pages through Data; with no table saved yet, Data first builds the full unfiltered
 * list.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ExpressApproval.Web.Mobile.PurchaseOrder
{
    public partial class SelectVendor : Web.Helper.WorkflowApprovalPage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            

            // Each value is replaced only when present, so paging links that omit it keep the
            // earlier value.
            if (Request.QueryString.Get("WorkflowItemId") != null)
                this.WorkflowItemId = Request.QueryString.Get("WorkflowItemId");
            if (Request.QueryString.Get("Id") != null)
                this.PONumber = Request.QueryString.Get("Id");
            if (Request.QueryString.Get("VendorOption") != null)
                                this.VendorOption = Request.QueryString.Get("VendorOption");
            if (Request.QueryString["Page"] != null)
            {
                // A page number in the query string means a paging link was followed.
                base.CurrentPage = Int32.Parse(Request.QueryString["Page"]);
                base.GetPagedData(CurrentPage, Data, ref pager, "Mobile/PurchaseOrder/SelectVendor.aspx", string.Empty, rptVendorList);
            }
        }

        #region "Store Items"
        public string PONumber
        {
            // These are kept in Session, so they survive the paging links,
            // which are separate GET requests.
            get { return (string)Page.Session["PONumber"]; }
            set { Page.Session["PONumber"] = value; }
        }

        public string VendorOption
        {
            get { return (string)Page.Session["VendorOption"]; }
            set { Page.Session["VendorOption"] = value; }
        }

        public ExpressApproval.BLayer.Helper.PurchaseOrderInfo POInfo
        {
            get { return (ExpressApproval.BLayer.Helper.PurchaseOrderInfo)Session["PurchaseOrderInfo" + WorkflowItemId]; }
        }
        #endregion

        protected void cmdSearch_Click(object sender, EventArgs e)
        {
            GetVendorList(txtName.Text, txtId.Text, false);

        }

        /// <summary>
        /// Escapes user text for a DataTable filter. Wildcards and brackets are wrapped in brackets
        /// and quotes are doubled, so "a%b" becomes "a[%]b" and "O'Neil" becomes "O''Neil".
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                if (ch == '[' || ch == ']' || ch == '*' || ch == '%')
                    sb.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    sb.Append("''");
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        private void GetVendorList(string name, string id, bool getPreviouslyUsedList)
        {
            string stringFilter = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                // The trailing % makes both filters prefix matches: "Ab" matches "Abbott" but not
                // "Cabot".
                stringFilter = "Description Like '" + EscapeLikeValue(name) + "%'";
            }
            if (!string.IsNullOrEmpty(id))
            {
                // With both fields filled, the two conditions are joined with AND, so a vendor
                // must match both.
                stringFilter += (stringFilter.Length == 0 ? string.Empty : " AND ") + "Value Like '" + EscapeLikeValue(id) + "%'";
            }
            // An empty filter string makes Select return every row, which is how Data builds the
            // full list.
            DataRow[] filteredList = BLayerCommon.LookupCache.F4UserList("VENDOR").Select(stringFilter, string.Empty);
            DataTable dt = new DataTable();  

            dt.Columns.Add("VendorId");
            dt.Columns.Add("Description");


            foreach (DataRow row in filteredList)
            {
                DataRow r = dt.NewRow();
                r["VendorId"] = row["Value"].ToString();
                r["Description"] = row["Description"].ToString();
                dt.Rows.Add(r);
            }

            // A new search always starts again from the first page.
            CurrentPage = 1;
			Data = dt;
			GetPagedData(CurrentPage, Data, ref pager, "Mobile/PurchaseOrder/SelectVendor.aspx", string.Empty, rptVendorList);
		}

		public DataTable Data
		{
			get
			{
				// When no table is saved yet, GetVendorList builds the full list and stores it
				// through the setter before it is read back here.
				if (this.PageStore[this, "UserDataTable"] == null)
					GetVendorList(string.Empty, string.Empty, true);

				return (DataTable)this.PageStore[this, "UserDataTable"];
			}
			set { this.PageStore[this, "UserDataTable"] = value; }
		}
	}
}
