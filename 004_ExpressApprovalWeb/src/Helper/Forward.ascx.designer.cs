namespace ExpressApproval.Web.Helper
{
    public partial class Forward
    {
        protected global::Common.Web.Logic.Equal lgcCanForward;

        protected global::AjaxControlToolkit.ModalPopupExtender ApprovePopup;

        protected global::System.Web.UI.WebControls.Panel pnlNotify;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl emailmsgs;

        protected global::Common.Web.InputControls.TextBox txtSelectUser;

        protected global::Common.Web.InputControls.TextArea txtCommentsForward;

        protected global::System.Web.UI.WebControls.Button cmdSend;

        protected global::System.Web.UI.WebControls.LinkButton lnkclose;
    }
}
