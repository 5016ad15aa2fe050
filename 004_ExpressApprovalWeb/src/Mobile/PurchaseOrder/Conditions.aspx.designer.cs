namespace ExpressApproval.Web.Mobile.PurchaseOrder
{
    public partial class Conditions
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl POHeader;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkback;
    }
}
