<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Mobile.PurchaseOrder.Approve" %>
<%@ Register TagPrefix="logic" Namespace="Common.Web.Logic" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="input" Namespace="Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="einput" Namespace="Express.Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="express" Namespace="Express.Common.Web.Helper" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="uc" TagName="ActionCtl" Src="~/Mobile/Helper/ActionCtl.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta name="viewport" content="width=device-width" /><title>Purchase order</title></head>
<body>
<form id="form1" runat="server">
  <h1>Purchase order <%= HttpUtility.HtmlEncode(PONumber) %></h1>
  <div id="messages" runat="server"></div>
  <logic:Equal runat="server" Property="IsActioned"><p>The purchase order has been actioned.</p></logic:Equal>
  <logic:Equal runat="server" Property="IsActioned" Value="False">
    <logic:Equal runat="server" Property="WorkflowItemFound" Value="False"><p>This work item is not in your work list.</p></logic:Equal>
    <logic:Equal runat="server" Property="WorkflowItemFound">
      <p>Vendor: <%= HttpUtility.HtmlEncode(POInfo.Header.Vendor + " " + POInfo.Header.Vend_Name) %></p>
      <p>Total: <%= POInfo.TotalPOValue %> <%= HttpUtility.HtmlEncode(POInfo.Header.Currency) %></p>
      <logic:Equal runat="server" Property="ShowOurRef"><p>Our reference: <%= HttpUtility.HtmlEncode(POInfo.Header.Our_Ref) %></p></logic:Equal>
      <logic:Equal runat="server" Property="HasNotes"><p><%= HttpUtility.HtmlEncode(POInfo.HeaderText) %> <%= HttpUtility.HtmlEncode(POInfo.HeaderNote) %></p></logic:Equal>
      <p><a href="Conditions.aspx?WorkflowItemId=<%= HttpUtility.UrlEncode(WorkflowItemId) %>&amp;Id=<%= HttpUtility.UrlEncode(PONumber) %>">Terms</a></p>
      <asp:Repeater ID="rptLineItem" runat="server">
        <HeaderTemplate><ul></HeaderTemplate>
        <ItemTemplate><li><a href="LineItemDetails.aspx?WorkflowItemId=<%# HttpUtility.UrlEncode(WorkflowItemId) %>&amp;Id=<%# HttpUtility.UrlEncode(PONumber) %>&amp;item=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("Po_Item"))) %>"><%# Eval("Po_Item") %></a> <%# HttpUtility.HtmlEncode(Eval("Short_Text")) %>, <%# Eval("Quantity") %>, <%# Eval("Gros_Value") %></li></ItemTemplate>
        <FooterTemplate></ul></FooterTemplate>
      </asp:Repeater>
      <logic:Equal runat="server" Property="HasAttachments"><h2>Attachments</h2></logic:Equal>
      <express:AttachmentsView ID="ctlAttach" runat="server" />
      <logic:Equal runat="server" Property="ShowWarning">
        <p>This purchase order exceeds the high value limit. <asp:Button ID="cmdProceed" runat="server" Text="Proceed" OnClick="cmdProceed_click" /></p>
      </logic:Equal>
      <logic:Equal runat="server" Property="ShowWarning" Value="False">
        <logic:Equal runat="server" Property="UserDecisionSupported"><uc:ActionCtl ID="ctlAction" runat="server" /></logic:Equal>
        <logic:Equal runat="server" Property="UserDecisionSupported" Value="False">
          <logic:Equal runat="server" Property="IsNonNominatedProcessEnabled">
            <p>Vendor process <input:DropDownList ID="cboVendorOption" runat="server" AutoPostBack="true" DataValueField="VendorProcessId" DataTextField="VendorProcessDesc" /></p>
            <logic:Equal runat="server" Property="ShowAltInvoicingParty"><p>Invoicing party: <a id="lnkSelectVendor" runat="server" href="#">select</a></p></logic:Equal>
          </logic:Equal>
          <logic:Equal runat="server" Property="ReleaseCodesFound">
            <asp:Repeater ID="rptReleaseItems" runat="server">
              <ItemTemplate><p><asp:CheckBox ID="chkReleaseCode" runat="server" /> <asp:Label ID="lblReleaseCode" runat="server" Text='<%# Container.DataItem %>' /></p></ItemTemplate>
            </asp:Repeater>
          </logic:Equal>
          <logic:Equal runat="server" Property="IsSSOEnabledWeb" Value="False"><p>SAP password <einput:UserPasswordCtl ID="txtPasswordStd" runat="server" /></p></logic:Equal>
          <logic:Equal runat="server" Property="IsWebSAPLoginTicketWinPwdMethod"><p>Windows password <einput:UserPasswordCtl ID="txtWinPasswordStd" runat="server" /></p></logic:Equal>
          <p><asp:LinkButton ID="lnkComments" runat="server" Text="Comments" OnClick="lnkComments_Click" /></p>
          <logic:Equal runat="server" Property="CommentsFlag"><p><input:TextArea ID="txtComments" runat="server" Rows="3" /></p></logic:Equal>
          <logic:Equal runat="server" Property="ReleaseCodesFound"><asp:Button ID="btnApprove" runat="server" Text="Approve" OnClick="btnApprove_Click" /></logic:Equal>
          <logic:Equal runat="server" Property="SupportsRejections"><asp:Button ID="btnReject" runat="server" Text="Reject" OnClick="btnReject_Click" /></logic:Equal>
        </logic:Equal>
      </logic:Equal>
    </logic:Equal>
  </logic:Equal>
  <p><a href="<%= AppPath %>Mobile/Default.aspx">Back to the work items</a></p>
</form>
</body>
</html>
