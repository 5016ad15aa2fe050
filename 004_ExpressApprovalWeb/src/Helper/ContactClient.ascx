<%@ Control Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Helper.ContactClient" %>
<%@ Register TagPrefix="logic" Namespace="Common.Web.Logic" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="input" Namespace="Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="ajax" Namespace="AjaxControlToolkit" Assembly="Stubs" %>
<logic:Equal ID="lgcCanContact" runat="server" Property="CanContactClient">
  <%-- The host page's btnNotifyClient anchor opens the popup. --%>
  <ajax:ModalPopupExtender ID="ApprovePopupClient" runat="server" TargetControlID="btnNotifyClient" PopupControlID="pnlNotifyClient" CancelControlID="lnkclose" />
  <asp:Panel ID="pnlNotifyClient" runat="server">
    <h3>Ask the creator for clarification</h3>
    <div id="emailmsgs" runat="server"></div>
    <p>To <asp:Label ID="lblName" runat="server" /> <input:TextBox ID="txtEmailAddress" runat="server" /></p>
    <p>Message<br /><input:TextArea ID="txtCommentsForward" runat="server" Rows="3" /></p>
    <p><asp:Button ID="cmdSend" runat="server" Text="Send" OnClick="cmdSend_Click" />
      <asp:LinkButton ID="lnkclose" runat="server" Text="Close" /></p>
  </asp:Panel>
</logic:Equal>
