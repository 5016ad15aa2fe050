namespace ExpressApproval.Web.PurchaseRequisition
{
    public partial class Approve
    {
        protected global::Common.Web.Logic.Equal Equal1;
        protected global::System.Web.UI.WebControls.Button btnOK;
        protected global::Common.Web.Logic.Equal Equal5;
        protected global::Common.Web.Logic.Equal notFoundChk;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        protected global::System.Web.UI.WebControls.Literal Literal48;
        protected global::Common.Web.Logic.Equal Equal2;
        protected global::Common.Web.Logic.Equal lgcCanForward;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor btnNotify;
        protected global::Common.Web.Logic.Equal Equal9;
        protected global::Common.Web.Logic.Equal Equal6;
        protected global::Common.Web.Logic.Equal Equal10;
        protected global::Common.Web.Logic.Equal Equal11;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow divLineItem;
        protected global::Common.Web.Logic.Equal lgcForward;
        protected global::Common.Web.Logic.Equal lgcNotifyClient1;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor btnNotifyClient;
        protected global::ExpressApproval.Web.PurchaseRequisition.LineItem ctlLineItem;
        protected global::Common.Web.Logic.Equal Equal8;
        protected global::Express.Common.Web.Helper.AttachmentsView ctlAttach;
        protected global::Common.Web.Logic.Equal Equal12;
        protected global::ExpressApproval.Web.Helper.ApproveCtl ctlAction;
        protected global::ExpressApproval.Web.Helper.Forward ctlForward;
        protected global::ExpressApproval.Web.Helper.ContactClient ctlContactClient;
        protected global::Common.Web.Logic.Equal chkUD;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl messages;
        protected global::Common.Web.Logic.Equal lgcOverall;
        protected global::Common.Web.Logic.Equal SSOEnabledCheck;
        protected global::System.Web.UI.WebControls.Literal Literal4;
        protected global::System.Web.UI.WebControls.Literal Literal5;
        protected global::Express.Common.Web.InputControls.UserPasswordCtl txtPasswordStd;
        protected global::Common.Web.Logic.Equal Equal3;
        protected global::System.Web.UI.WebControls.Literal Literal6;
        protected global::Common.Web.Logic.Equal Equal7;
        protected global::Express.Common.Web.InputControls.UserPasswordCtl txtWinPasswordStd;
        protected global::System.Web.UI.WebControls.Literal Literal7;
        protected global::Common.Web.InputControls.TextArea txtComments;
        protected global::System.Web.UI.WebControls.Button btnApprove;
        protected global::Common.Web.Logic.Equal Equal4;
        protected global::System.Web.UI.WebControls.Button btnReject;
    }
}
