namespace ExpressApproval.Web.Mobile.PurchaseOrder
{
    public partial class SelectVendor
    {
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtId;
        protected global::System.Web.UI.WebControls.Button cmdSearch;
        protected global::System.Web.UI.WebControls.Repeater rptVendorList;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pager;
    }
}
