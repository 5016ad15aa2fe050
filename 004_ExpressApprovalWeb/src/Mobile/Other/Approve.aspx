<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Mobile.Other.Approve" %>
<%@ Register TagPrefix="logic" Namespace="Common.Web.Logic" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="uc" TagName="ActionCtl" Src="~/Mobile/Helper/ActionCtl.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta name="viewport" content="width=device-width" /><title>Work item</title></head>
<body>
<form id="form1" runat="server">
  <h1 id="POHeader" runat="server">Work item</h1>
  <div id="messages" runat="server"></div>
  <logic:Equal ID="approved" runat="server" Property="IsActioned">
    <p>The work item has been actioned.</p>
  </logic:Equal>
  <logic:Equal ID="Equal3" runat="server" Property="IsActioned" Value="False">
    <logic:Equal ID="notFoundChk" runat="server" Property="WorkflowItemFound" Value="False">
      <p>This work item is not in your work list.</p>
    </logic:Equal>
    <logic:Equal ID="Equal1" runat="server" Property="WorkflowItemFound">
      <div id="divPOFound" runat="server">
        <div id="Div2" runat="server">
          <p>Work item: <%= HttpUtility.HtmlEncode(UserQueueItem.WorkflowItemIdDisplay) %></p>
          <p>Subject: <span id="lblSubject"><%= HttpUtility.HtmlEncode(UserQueueItem.WorkflowItem.Wi_Text) %></span></p>
          <p>Type: <%= HttpUtility.HtmlEncode(WorkflowTypeDesc) %></p>
          <p>Business object: <span id="lblBusObject"><%= HttpUtility.HtmlEncode(GetWorkflowBusObject()) %></span></p>
          <p>Created by: <%= HttpUtility.HtmlEncode(UserQueueItem.WorkflowItem.Wi_Creator) %>, <%= HttpUtility.HtmlEncode(UserQueueItem.WorkflowItem.Wi_Cd) %></p>
          <p>Status: <%= HttpUtility.HtmlEncode(UserQueueItem.WorkflowItem.Statustext) %></p>
          <logic:Equal ID="lgcForward" runat="server" Property="HasBeenForwarded"><p>Forwarded by <%= HttpUtility.HtmlEncode(ForwardedBy) %></p></logic:Equal>
        </div>
        <uc:ActionCtl ID="ctlAction" runat="server" />
      </div>
    </logic:Equal>
  </logic:Equal>
  <p><a href="<%= AppPath %>Mobile/Default.aspx">Back to the work items</a></p>
</form>
</body>
</html>
