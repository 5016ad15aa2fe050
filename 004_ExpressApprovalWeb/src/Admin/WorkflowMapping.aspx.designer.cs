namespace ExpressApproval.Web.Admin
{
    public partial class WorkflowMapping
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl resultMsg;

        protected global::System.Web.UI.WebControls.DropDownList cboKnownWorkflowTypesOnly;

        protected global::Common.Web.InputControls.Button cmdSaveSettings;

        protected global::System.Web.UI.WebControls.Button btnAddType;

        protected global::System.Web.UI.WebControls.GridView grdItems;

        protected global::AjaxControlToolkit.ModalPopupExtender MappingPopup;

        protected global::System.Web.UI.WebControls.HiddenField ctlHidden;

        protected global::System.Web.UI.WebControls.Panel pnlMapping;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl messages;

        protected global::System.Web.UI.WebControls.DropDownList cboWorkflowType;

        protected global::Common.Web.InputControls.TextBox txtBusObj;

        protected global::Common.Web.InputControls.TextBox txtExternalType;

        protected global::Common.Web.InputControls.CheckBox chkRejection;

        protected global::System.Web.UI.WebControls.Button btnSave;

        protected global::System.Web.UI.WebControls.LinkButton lnkclose;
    }
}
