<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Mobile.SalesOrder.SalesInfo" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta name="viewport" content="width=device-width" /><title>Sales data</title></head>
<body>
<form id="form1" runat="server">
  <h1>Sales data</h1>
  <% if (SalesOrderDetails != null) { var h = SalesOrderDetails.Header; var b = SalesOrderDetails.HeaderBusinessData; %>
  <p>Document type: <%= HttpUtility.HtmlEncode(h.GetString("DOC_TYPE") + " " + SalesOrderDetails.DocTypeDesc) %></p>
  <p>Document date: <%= HttpUtility.HtmlEncode(h.GetString("DOC_DATE")) %>, created by <%= HttpUtility.HtmlEncode(h.GetString("CREATED_BY")) %></p>
  <p>Sales organisation / group: <%= HttpUtility.HtmlEncode(h.GetString("SALES_ORG")) %> / <%= HttpUtility.HtmlEncode(h.GetString("SALES_GRP")) %></p>
  <p>Customer reference: <%= HttpUtility.HtmlEncode(h.GetString("PURCH_NO")) %></p>
  <% if (b != null) { %><p>Payment terms: <%= HttpUtility.HtmlEncode(b.GetString("PMNTTRMS")) %>, incoterms <%= HttpUtility.HtmlEncode(b.GetString("INCOTERMS1") + " " + b.GetString("INCOTERMS2")) %></p><% } %>
  <% } else { %><p>No sales order is open.</p><% } %>
  <p><a href="Approve.aspx?WorkflowItemId=<%= HttpUtility.UrlEncode(WorkflowItemId) %>">Back</a></p>
</form>
</body>
</html>
