<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.PurchaseRequisition.Approve" %>
<%@ Register TagPrefix="logic" Namespace="Common.Web.Logic" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="input" Namespace="Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="einput" Namespace="Express.Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="express" Namespace="Express.Common.Web.Helper" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="uc" TagName="ApproveCtl" Src="~/Helper/ApproveCtl.ascx" %>
<%@ Register TagPrefix="uc" TagName="Forward" Src="~/Helper/Forward.ascx" %>
<%@ Register TagPrefix="uc" TagName="ContactClient" Src="~/Helper/ContactClient.ascx" %>
<%@ Register TagPrefix="uc" TagName="PRLineItem" Src="~/PurchaseRequisition/LineItem.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Purchase requisition</title><script type="text/javascript" src="/javascript/jquery/jquery.min.js"></script></head>
<body>
<form id="form1" runat="server">
  <h1>Purchase requisition</h1>
  <div id="messages" runat="server"></div>
  <logic:Equal ID="Equal5" runat="server" Property="IsActioned"><p>The requisition has been actioned.</p></logic:Equal>
  <logic:Equal ID="Equal2" runat="server" Property="IsActioned" Value="False">
    <logic:Equal ID="notFoundChk" runat="server" Property="WorkflowItemFound" Value="False"><p>This work item is not in your work list.</p></logic:Equal>
    <logic:Equal ID="Equal1" runat="server" Property="WorkflowItemFound">
      <div id="Div1" runat="server">
        <p>Requisition <%= HttpUtility.HtmlEncode(PRInfo.PRNumberShort) %>: <%= HttpUtility.HtmlEncode(UserQueueItem.WorkflowItem.Wi_Text) %></p>
        <p><asp:Literal ID="Literal48" runat="server" Text="Created by" />: <%= HttpUtility.HtmlEncode(UserQueueItem.WorkflowItem.Wi_Creator) %></p>
        <logic:Equal ID="lgcForward" runat="server" Property="HasBeenForwarded"><p>Forwarded by <%= HttpUtility.HtmlEncode(ForwardedBy) %></p></logic:Equal>
        <logic:Equal ID="Equal9" runat="server" Property="HasHeaderNotes"><p>Notes: <%= HttpUtility.HtmlEncode(PRInfo.GetHeaderText()) %></p></logic:Equal>
      </div>
      <table><tr id="divLineItem" runat="server"><td><uc:PRLineItem ID="ctlLineItem" runat="server" /></td></tr></table>
      <logic:Equal ID="Equal6" runat="server" Property="HasAttachments"><h2>Attachments</h2><express:AttachmentsView ID="ctlAttach" runat="server" /></logic:Equal>
      <logic:Equal ID="lgcCanForward" runat="server" Property="CanForwardWorkflowItem"><p><a id="btnNotify" runat="server" href="#">Forward this work item</a></p></logic:Equal>
      <uc:Forward ID="ctlForward" runat="server" />
      <logic:Equal ID="lgcNotifyClient1" runat="server" Property="CanContactClient"><p><a id="btnNotifyClient" runat="server" href="#">Contact the creator</a></p></logic:Equal>
      <uc:ContactClient ID="ctlContactClient" runat="server" />
      <logic:Equal ID="chkUD" runat="server" Property="UserDecisionSupported">
        <h2>Decision</h2>
        <uc:ApproveCtl ID="ctlAction" runat="server" />
      </logic:Equal>
      <logic:Equal ID="Equal10" runat="server" Property="UserDecisionSupported" Value="False">
        <h2><asp:Literal ID="Literal4" runat="server" Text="Release" /></h2>
        <logic:Equal ID="lgcOverall" runat="server" Property="IsOverallRelease"><p>Overall release: the requisition is released as a whole.</p></logic:Equal>
        <logic:Equal ID="Equal8" runat="server" Property="ReleaseCodesFound" Value="False"><p>No release codes are due from you.</p></logic:Equal>
        <logic:Equal ID="SSOEnabledCheck" runat="server" Property="IsSSOEnabledWeb" Value="False">
          <p><asp:Literal ID="Literal5" runat="server" Text="SAP password" /> <einput:UserPasswordCtl ID="txtPasswordStd" runat="server" /></p>
        </logic:Equal>
        <logic:Equal ID="Equal3" runat="server" Property="IsWebSAPLoginTicketWinPwdMethod">
          <p><asp:Literal ID="Literal6" runat="server" Text="Windows password" /> <einput:UserPasswordCtl ID="txtWinPasswordStd" runat="server" /></p>
        </logic:Equal>
        <p><asp:Literal ID="Literal7" runat="server" Text="Comments" /><br /><input:TextArea ID="txtComments" runat="server" Rows="3" /></p>
        <logic:Equal ID="Equal7" runat="server" Property="ReleaseCodesFound"><asp:Button ID="btnApprove" runat="server" Text="Approve" OnClick="btnApprove_Click" /></logic:Equal>
        <logic:Equal ID="Equal4" runat="server" Property="SupportsRejections"><asp:Button ID="btnReject" runat="server" Text="Reject" OnClick="btnReject_Click" /></logic:Equal>
      </logic:Equal>
    </logic:Equal>
  </logic:Equal>
  <p><asp:Button ID="btnOK" runat="server" Text="Back to the work items" OnClick="btnOK_Click" /></p>
</form>
</body>
</html>
