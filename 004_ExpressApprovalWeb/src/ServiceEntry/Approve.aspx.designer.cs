namespace ExpressApproval.Web.ServiceEntry {
    
    
    public partial class Approve {
        protected global::Common.Web.Logic.Equal Equal1;
        protected global::Common.Web.Logic.Equal notFoundChk;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        protected global::System.Web.UI.WebControls.Literal Literal48;
        protected global::Common.Web.Logic.Equal Equal3;
        protected global::System.Web.UI.WebControls.Button btnOK;
        protected global::Common.Web.Logic.Equal Equal4;
        protected global::Common.Web.Logic.Equal Equal5;
        protected global::Common.Web.Logic.Equal lgcCanForward;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor btnNotify;
        protected global::Common.Web.Logic.Equal Equal12;
        protected global::Common.Web.Logic.Equal Equal6;
        protected global::System.Web.UI.WebControls.GridView grdAssignedTo;
        protected global::Common.Web.Logic.Equal Equal13;
        protected global::Express.Common.Web.Helper.AttachmentsView ctlAttach;
        protected global::Common.Web.Logic.Equal lgHasNotes;
        protected global::Common.Web.InputControls.TextArea lblHeaderText;
        protected global::Common.Web.InputControls.TextArea lblHeaderNotes;
        protected global::System.Web.UI.WebControls.Repeater rptLineItems;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl pager;
        protected global::ExpressApproval.Web.Helper.ApproveCtl ctlAction;
        protected global::ExpressApproval.Web.Helper.Forward ctlForward;
    }
}
