<%@ Control Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Helper.Forward" %>
<%@ Register TagPrefix="logic" Namespace="Common.Web.Logic" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="input" Namespace="Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="ajax" Namespace="AjaxControlToolkit" Assembly="Stubs" %>
<logic:Equal ID="lgcCanForward" runat="server" Property="CanForwardWorkflowItem">
  <%-- The host page's btnNotify anchor opens the popup. --%>
  <ajax:ModalPopupExtender ID="ApprovePopup" runat="server" TargetControlID="btnNotify" PopupControlID="pnlNotify" CancelControlID="lnkclose" />
  <asp:Panel ID="pnlNotify" runat="server">
    <h3>Forward this work item</h3>
    <div id="emailmsgs" runat="server"></div>
    <p>Forward to SAP user <input:TextBox ID="txtSelectUser" runat="server" /></p>
    <p>Comments<br /><input:TextArea ID="txtCommentsForward" runat="server" Rows="3" /></p>
    <p><asp:Button ID="cmdSend" runat="server" Text="Forward" OnClick="cmdSend_Click" />
      <asp:LinkButton ID="lnkclose" runat="server" Text="Close" /></p>
  </asp:Panel>
</logic:Equal>
