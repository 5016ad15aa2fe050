<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Admin.WorkflowMapping" %>
<%@ Register TagPrefix="input" Namespace="Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="ajax" Namespace="AjaxControlToolkit" Assembly="Stubs" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Workflow mapping</title></head>
<body>
<form id="form1" runat="server">
  <p><a href="<%= AppPath %>Default.aspx">Work items</a></p>
  <h1>Workflow mapping</h1>
  <div id="resultMsg" runat="server"></div>
  <p>Show known workflow types only
    <asp:DropDownList ID="cboKnownWorkflowTypesOnly" runat="server">
      <asp:ListItem Value="Yes" Text="Yes" />
      <asp:ListItem Value="No" Text="No" />
    </asp:DropDownList>
    <input:Button ID="cmdSaveSettings" runat="server" Text="Save" OnClick="cmdSave_Click" /></p>
  <asp:GridView ID="grdItems" runat="server" AutoGenerateColumns="false" OnRowCommand="grdItems_RowCommand">
    <Columns>
      <asp:BoundField DataField="WorkflowMapId" HeaderText="Id" />
      <asp:BoundField DataField="WorkflowType" HeaderText="Workflow type" />
      <asp:BoundField DataField="BusinessObject" HeaderText="Business object" />
      <asp:BoundField DataField="ExternalType" HeaderText="SAP task" />
      <asp:CheckBoxField DataField="RejectCommentsReq" HeaderText="Rejection comments required" />
      <asp:ButtonField CommandName="LoadScreen" Text="Edit" />
      <asp:ButtonField CommandName="DeleteMap" Text="Delete" />
    </Columns>
  </asp:GridView>
  <p><asp:Button ID="btnAddType" runat="server" Text="Add mapping" OnClick="btnAddType_Click" /></p>

  <span id="popupTarget" runat="server"></span>
  <ajax:ModalPopupExtender ID="MappingPopup" runat="server" TargetControlID="popupTarget" PopupControlID="pnlMapping" CancelControlID="lnkclose" />
  <asp:Panel ID="pnlMapping" runat="server">
    <h3>Workflow mapping</h3>
    <div id="messages" runat="server"></div>
    <asp:HiddenField ID="ctlHidden" runat="server" />
    <p>Workflow type <asp:DropDownList ID="cboWorkflowType" runat="server" DataTextField="WorkflowTypeDesc" DataValueField="WorkflowTypeName" /></p>
    <p>Business object <input:TextBox ID="txtBusObj" runat="server" /></p>
    <p>SAP task <input:TextBox ID="txtExternalType" runat="server" /></p>
    <p><input:CheckBox ID="chkRejection" runat="server" Text="Rejection comments required" /></p>
    <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
      <asp:LinkButton ID="lnkclose" runat="server" Text="Close" /></p>
  </asp:Panel>
</form>
</body>
</html>
