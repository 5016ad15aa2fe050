<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Mobile.PurchaseRequisition.Approve" %>
<%@ Register TagPrefix="logic" Namespace="Common.Web.Logic" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="input" Namespace="Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="einput" Namespace="Express.Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="express" Namespace="Express.Common.Web.Helper" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="uc" TagName="ActionCtl" Src="~/Mobile/Helper/ActionCtl.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta name="viewport" content="width=device-width" /><title>Purchase requisition</title></head>
<body>
<form id="form1" runat="server">
  <h1 id="POHeader" runat="server">Purchase requisition</h1>
  <div id="messages" runat="server"></div>
  <logic:Equal ID="approved" runat="server" Property="IsActioned"><p>The purchase requisition has been actioned.</p></logic:Equal>
  <logic:Equal ID="Equal3" runat="server" Property="IsActioned" Value="False">
    <logic:Equal ID="notFoundChk" runat="server" Property="WorkflowItemFound" Value="False"><p>This work item is not in your work list.</p></logic:Equal>
    <logic:Equal ID="Equal1" runat="server" Property="WorkflowItemFound">
      <div id="divPOFound" runat="server">
        <div id="Div2" runat="server">
          <p><asp:Literal ID="Literal1" runat="server" Text="Requisition" />: <%= HttpUtility.HtmlEncode(PRNumber) %></p>
          <logic:Equal ID="Equal2" runat="server" Property="PRInfo.HasHeaderNotes"><p><%= HttpUtility.HtmlEncode(PRInfo.GetHeaderText()) %></p></logic:Equal>
        </div>
        <asp:Repeater ID="rptLineItems" runat="server" OnItemDataBound="rptLineItems_ItemDataBound">
          <HeaderTemplate><ul></HeaderTemplate>
          <ItemTemplate>
            <li><asp:HiddenField ID="hiddenLineItem" runat="server" />
              <a href="LineItem.aspx?WorkflowItemId=<%# HttpUtility.UrlEncode(WorkflowItemId) %>&amp;LineItemId=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("Preq_Item"))) %>"><%# Eval("Preq_Item") %></a>
              <%# HttpUtility.HtmlEncode(Eval("Short_Text")) %>, <%# Eval("Quantity") %>, <%# Eval("C_Amt_Bapi") %> <%# HttpUtility.HtmlEncode(Eval("Currency")) %><br />
              <logic:Equal runat="server" Property="UserDecisionSupported" Value="False"><asp:CheckBox ID="chkSelected" runat="server" Checked="true" /> <asp:Label ID="lblDesciption" runat="server" Text="Release code: " /><asp:Label ID="lblReleaseCode" runat="server" /></logic:Equal></li>
          </ItemTemplate>
          <FooterTemplate></ul></FooterTemplate>
        </asp:Repeater>
        <logic:Equal ID="Equal10" runat="server" Property="HasAttachments"><h2>Attachments</h2></logic:Equal>
        <express:AttachmentsView ID="ctlAttach" runat="server" />
        <logic:Equal ID="chkUD" runat="server" Property="UserDecisionSupported"><uc:ActionCtl ID="ctlAction" runat="server" /></logic:Equal>
        <logic:Equal ID="Equal5" runat="server" Property="UserDecisionSupported" Value="False">
          <logic:Equal ID="lgcOverall" runat="server" Property="IsOverallRelease"><p><asp:Literal ID="Literal2" runat="server" Text="The requisition is released as a whole." /></p></logic:Equal>
          <logic:Equal ID="SSOEnabledCheck" runat="server" Property="IsSSOEnabledWeb" Value="False"><p><asp:Literal ID="Literal3" runat="server" Text="SAP password" /> <einput:UserPasswordCtl ID="txtPasswordStd" runat="server" /></p></logic:Equal>
          <logic:Equal ID="Equal9" runat="server" Property="IsWebSAPLoginTicketWinPwdMethod"><p><asp:Literal ID="Literal4" runat="server" Text="Windows password" /> <einput:UserPasswordCtl ID="txtWinPasswordStd" runat="server" /></p></logic:Equal>
          <p><asp:LinkButton ID="lnkComments" runat="server" Text="Comments" OnClick="lnkComments_Click" /></p>
          <logic:Equal ID="Equal8" runat="server" Property="CommentsFlag"><p><asp:Literal ID="Literal5" runat="server" Text="Comments" /><br /><input:TextBox ID="txtComments" runat="server" TextMode="MultiLine" Rows="3" /></p></logic:Equal>
          <logic:Equal ID="Equal4" runat="server" Property="ReleaseCodesFound"><asp:Button ID="btnApprove" runat="server" Text="Approve" OnClick="btnApprove_Click" /></logic:Equal>
          <logic:Equal ID="Equal6" runat="server" Property="SupportsRejections"><asp:Button ID="btnReject" runat="server" Text="Reject" OnClick="btnReject_Click" /></logic:Equal>
        </logic:Equal>
      </div>
    </logic:Equal>
  </logic:Equal>
  <p><a href="<%= AppPath %>Mobile/Default.aspx">Back to the work items</a></p>
</form>
</body>
</html>
