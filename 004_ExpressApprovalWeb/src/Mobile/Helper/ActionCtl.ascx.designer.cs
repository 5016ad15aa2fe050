namespace ExpressApproval.Web.Mobile.Helper
{
    public partial class ActionCtl
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl messages;
        protected global::System.Web.UI.WebControls.DropDownList cboAction;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnApprove;
        protected global::System.Web.UI.WebControls.Button btnReject;
        protected global::Express.Common.Web.InputControls.UserPasswordCtl txtPassword;
        protected global::Express.Common.Web.InputControls.UserPasswordCtl txtWinPassword;
        protected global::Common.Web.InputControls.TextArea txtComments;
    }
}
