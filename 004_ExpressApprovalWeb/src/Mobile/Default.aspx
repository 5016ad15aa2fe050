<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Mobile.Default" %>
<%@ Register TagPrefix="logic" Namespace="Common.Web.Logic" Assembly="ExpressApprovalWeb" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta name="viewport" content="width=device-width" /><title>Work items</title></head>
<body>
<form id="form1" runat="server">
  <h1>Work items</h1>
  <logic:Equal ID="notReady" runat="server" Property="InitialCacheCompleted" Value="False">
    <div id="divNotReady" runat="server">The work items are being loaded from SAP. Please try again shortly.</div>
  </logic:Equal>
  <logic:Equal ID="Equal1" runat="server" Property="InitialCacheCompleted">
    <div id="divDataMsg" runat="server"><p id="infotext" runat="server"></p></div>
    <asp:Repeater ID="rptApproval" runat="server">
      <HeaderTemplate><ul id="worklist"></HeaderTemplate>
      <ItemTemplate>
        <li><a href="<%# HttpUtility.HtmlAttributeEncode(AppPath + "Mobile/" + (Array.IndexOf(new[] { "PurchaseOrder", "PurchaseRequisition", "SalesOrder" }, Convert.ToString(Eval("WorkflowType"))) >= 0 ? Convert.ToString(Eval("WorkflowType")) : "Other") + "/Approve.aspx?WorkflowItemId=" + HttpUtility.UrlEncode(Convert.ToString(Eval("WorkflowItemId")))) %>"><%# HttpUtility.HtmlEncode(Eval("WorkflowItemIdDisplay")) %></a>
          <%# HttpUtility.HtmlEncode(Eval("Subject")) %><br />
          <%# HttpUtility.HtmlEncode(Eval("CreatedBy")) %>, <%# Eval("CreatedOn", "{0:d}") %>, <%# HttpUtility.HtmlEncode(Eval("Status")) %><asp:PlaceHolder runat="server" Visible="<%# DisplayWrkFlowPriority %>">, priority <%# HttpUtility.HtmlEncode(Eval("Priority")) %></asp:PlaceHolder></li>
      </ItemTemplate>
      <FooterTemplate></ul></FooterTemplate>
    </asp:Repeater>
    <div id="pager" runat="server"></div>
  </logic:Equal>
</form>
</body>
</html>
