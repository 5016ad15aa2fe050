namespace ExpressApproval.Web.Mobile.PurchaseOrder
{
    public partial class Approve
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl messages;
        protected global::System.Web.UI.WebControls.Repeater rptLineItem;
        protected global::System.Web.UI.WebControls.Repeater rptReleaseItems;
        protected global::Common.Web.InputControls.DropDownList cboVendorOption;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor lnkSelectVendor;
        protected global::Express.Common.Web.Helper.AttachmentsView ctlAttach;
        protected global::ExpressApproval.Web.Mobile.Helper.ActionCtl ctlAction;
        protected global::Express.Common.Web.InputControls.UserPasswordCtl txtPasswordStd;
        protected global::Express.Common.Web.InputControls.UserPasswordCtl txtWinPasswordStd;
        protected global::Common.Web.InputControls.TextArea txtComments;
        protected global::System.Web.UI.WebControls.Button btnApprove;
        protected global::System.Web.UI.WebControls.Button btnReject;
        protected global::System.Web.UI.WebControls.Button cmdProceed;
        protected global::System.Web.UI.WebControls.LinkButton lnkComments;
    }
}
