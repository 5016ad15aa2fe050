namespace ExpressApproval.Web.PurchaseRequisition
{
    public partial class LineItem
    {
        protected global::System.Web.UI.WebControls.Repeater rptLineItems;
    }
}
