<%@ Control Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Mobile.Helper.ActionCtl" %>
<%@ Register TagPrefix="logic" Namespace="Common.Web.Logic" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="input" Namespace="Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="einput" Namespace="Express.Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<div id="messages" runat="server"></div>
<logic:Equal runat="server" Property="ShowWorkflowButtons" Value="False">
  <p>Decision <asp:DropDownList ID="cboAction" runat="server" DataTextField="Value" DataValueField="Key" /></p>
</logic:Equal>
<logic:Equal runat="server" Property="IsSSOEnabledWeb" Value="False">
  <p>SAP password <einput:UserPasswordCtl ID="txtPassword" runat="server" /></p>
</logic:Equal>
<logic:Equal runat="server" Property="IsMobileSAPLoginTicketWinPwdMethod">
  <p>Windows password <einput:UserPasswordCtl ID="txtWinPassword" runat="server" /></p>
</logic:Equal>
<p>Comments<br /><input:TextArea ID="txtComments" runat="server" Rows="3" /></p>
<logic:Equal runat="server" Property="ShowWorkflowButtons" Value="False">
  <p><asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" /></p>
</logic:Equal>
<logic:Equal runat="server" Property="ShowWorkflowButtons">
  <p><asp:Button ID="btnApprove" runat="server" Text="Approve" OnClick="btnSubmit_Click" />
    <asp:Button ID="btnReject" runat="server" Text="Reject" OnClick="btnSubmit_Click" /></p>
</logic:Equal>
