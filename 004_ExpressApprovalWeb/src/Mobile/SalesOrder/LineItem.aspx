<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Mobile.SalesOrder.LineItem" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta name="viewport" content="width=device-width" /><title>Sales order item</title></head>
<body>
<form id="form1" runat="server">
  <h1 id="HeaderCaption" runat="server">Sales order item</h1>
  <p>Item <%= HttpUtility.HtmlEncode(ItemDetails.GetString("ITM_NUMBER")) %>: <%= HttpUtility.HtmlEncode(ItemDetails.GetString("MATERIAL") + " " + ItemDetails.GetString("SHORT_TEXT")) %></p>
  <p>Quantity: <%= ItemDetails.GetDecimal("REQ_QTY") %> <%= HttpUtility.HtmlEncode(ItemDetails.GetString("SALES_UNIT")) %></p>
  <p>Net value: <%= ItemDetails.GetDecimal("NET_VALUE") %> <%= HttpUtility.HtmlEncode(ItemDetails.GetString("CURRENCY")) %></p>
  <p>Material text: <%= HttpUtility.HtmlEncode(SalesOrderDetails.GetItemMaterialText(LineItemNo)) %></p>
  <p>Note: <%= HttpUtility.HtmlEncode(SalesOrderDetails.GetItemNote(LineItemNo)) %></p>
  <p>Customer PO text: <%= HttpUtility.HtmlEncode(SalesOrderDetails.GetItemPOText(LineItemNo)) %></p>
  <p><a href="Conditions.aspx?WorkflowItemId=<%= HttpUtility.UrlEncode(WorkflowItemId) %>&amp;LineItemNo=<%= HttpUtility.UrlEncode(LineItemNo) %>">Conditions</a> | <a href="Approve.aspx?WorkflowItemId=<%= HttpUtility.UrlEncode(WorkflowItemId) %>">Back</a></p>
</form>
</body>
</html>
