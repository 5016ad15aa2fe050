namespace ExpressApproval.Web.Helper
{
    public partial class ContactClient
    {
        protected global::Common.Web.Logic.Equal lgcCanContact;

        protected global::AjaxControlToolkit.ModalPopupExtender ApprovePopupClient;

        protected global::System.Web.UI.WebControls.Panel pnlNotifyClient;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl emailmsgs;

        protected global::System.Web.UI.WebControls.Label lblName;

        protected global::Common.Web.InputControls.TextBox txtEmailAddress;

        protected global::Common.Web.InputControls.TextArea txtCommentsForward;

        protected global::System.Web.UI.WebControls.Button cmdSend;

        protected global::System.Web.UI.WebControls.LinkButton lnkclose;
    }
}
