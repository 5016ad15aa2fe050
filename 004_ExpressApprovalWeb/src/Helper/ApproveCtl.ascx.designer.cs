namespace ExpressApproval.Web.Helper
{
    public partial class ApproveCtl
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl messages;
        protected global::Common.Web.InputControls.DropDownList cboAction;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnApprove;
        protected global::System.Web.UI.WebControls.Button btnReject;
        protected global::Express.Common.Web.InputControls.UserPasswordCtl txtPassword;
        protected global::Express.Common.Web.InputControls.UserPasswordCtl txtWinPassword;
        protected global::Common.Web.InputControls.TextArea txtComments;
    }
}
