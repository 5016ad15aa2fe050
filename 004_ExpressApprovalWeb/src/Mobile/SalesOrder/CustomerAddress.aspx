<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Mobile.SalesOrder.CustomerAddress" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta name="viewport" content="width=device-width" /><title>Customer</title></head>
<body>
<form id="form1" runat="server">
  <h1>Customer</h1>
  <% if (SalesOrderDetails != null) { var a = SalesOrderDetails.SoldToAddress; %>
  <p><%= HttpUtility.HtmlEncode(a.GetString("NAME")) %><br /><%= HttpUtility.HtmlEncode(a.GetString("STREET")) %><br /><%= HttpUtility.HtmlEncode(a.GetString("POSTL_CODE") + " " + a.GetString("CITY")) %><br /><%= HttpUtility.HtmlEncode(a.GetString("COUNTRY")) %><br /><%= HttpUtility.HtmlEncode(a.GetString("TELEPHONE")) %></p>
  <h2>Partners</h2>
  <ul><% foreach (var p in SalesOrderDetails.PartnerList) { %><li><%= HttpUtility.HtmlEncode(p.GetString("PARTN_ROLE") + " " + p.GetString("CUSTOMER")) %></li><% } %></ul>
  <% } else { %><p>No sales order is open.</p><% } %>
  <p><a href="Approve.aspx?WorkflowItemId=<%= HttpUtility.UrlEncode(WorkflowItemId) %>">Back</a></p>
</form>
</body>
</html>
