namespace ExpressApproval.Web.Mobile.PurchaseOrder
{
    public partial class LineItemDetails
    {
        protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkback;
    }
}
