<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Other.Approve" %>
<%@ Register TagPrefix="logic" Namespace="Common.Web.Logic" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="ajax" Namespace="AjaxControlToolkit" Assembly="Stubs" %>
<%@ Register TagPrefix="uc" TagName="ApproveCtl" Src="~/Helper/ApproveCtl.ascx" %>
<%@ Register TagPrefix="uc" TagName="Forward" Src="~/Helper/Forward.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Work item</title></head>
<body>
<form id="form1" runat="server">
  <h1>Work item</h1>
  <logic:Equal ID="Equal5" runat="server" Property="IsActioned">
    <p>The work item has been actioned.</p>
  </logic:Equal>
  <logic:Equal ID="Equal2" runat="server" Property="IsActioned" Value="False">
    <logic:Equal ID="notFoundChk" runat="server" Property="WorkflowItemFound" Value="False">
      <p>This work item is not in your work list.</p>
    </logic:Equal>
    <logic:Equal ID="Equal1" runat="server" Property="WorkflowItemFound">
      <div id="Div1" runat="server">
        <table>
          <tr><th><asp:Literal ID="Literal1" runat="server" Text="Work item" /></th><td><%= HttpUtility.HtmlEncode(UserQueueItem.WorkflowItemIdDisplay) %></td></tr>
          <tr><th><asp:Literal ID="Literal3" runat="server" Text="Subject" /></th><td><%= HttpUtility.HtmlEncode(UserQueueItem.WorkflowItem.Wi_Text) %></td></tr>
          <tr><th><asp:Literal ID="Literal5" runat="server" Text="Business object" /></th><td><span id="lblVendorName" runat="server"><%= HttpUtility.HtmlEncode(GetWorkflowBusObject()) %></span></td></tr>
          <tr><th><asp:Literal ID="Literal48" runat="server" Text="Created by" /></th><td><%= HttpUtility.HtmlEncode(UserQueueItem.WorkflowItem.Wi_Creator) %></td></tr>
        </table>
      </div>
      <p><a id="lnkMoreDetails" runat="server" href="#">More details</a></p>
      <ajax:CollapsiblePanelExtender ID="cpeMoreDetails" runat="server" TargetControlID="pnlMoreDetails" ExpandControlID="lnkMoreDetails"
        CollapseControlID="lnkMoreDetails" Collapsed="true" OnResolveControlID="cpeMoreDetails_ResolveControlId" />
      <asp:Panel ID="pnlMoreDetails" runat="server">
      <h2>Assigned to</h2>
      <asp:GridView ID="grdAssignedTo" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdAssignTo_RowDataBound">
        <Columns>
          <asp:BoundField DataField="FirstName" HeaderText="First name" />
          <asp:BoundField DataField="LastName" HeaderText="Last name" />
          <asp:BoundField DataField="UserName" HeaderText="SAP user" />
        </Columns>
      </asp:GridView>
      </asp:Panel>
      <logic:Equal ID="lgcCanForward" runat="server" Property="CanForwardWorkflowItem">
        <p><a id="btnNotify" runat="server" href="#">Forward this work item</a></p>
      </logic:Equal>
      <uc:Forward ID="ctlForward" runat="server" />
      <h2>Decision</h2>
      <uc:ApproveCtl ID="ctlAction" runat="server" />
    </logic:Equal>
  </logic:Equal>
  <p><asp:Button ID="btnOK" runat="server" Text="Back to the work items" OnClick="btnOK_Click" /></p>
</form>
</body>
</html>
