<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Mobile.PurchaseOrder.LineItemDetails" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta name="viewport" content="width=device-width" /><title>Purchase order item</title></head>
<body>
<form id="form1" runat="server">
  <h1>Purchase order <%= HttpUtility.HtmlEncode(PONumber) %>, item <%= HttpUtility.HtmlEncode(LineItem) %></h1>
  <% if (IsDeleted) { %><p>This item is deleted.</p><% } %>
  <p>Text: <%= HttpUtility.HtmlEncode(ReqRow.Short_Text) %></p>
  <p>Quantity: <%= ReqRow.Quantity %></p>
  <p>Gross value: <%= ReqRow.Gros_Value %></p>
  <p>Net value: <%= ReqRow.Eff_Value %></p>
  <p>Item text: <%= HttpUtility.HtmlEncode(POInfo.GetItemText(LineItem)) %></p>
  <% if (AcctAssnRow != null) { %><p>Account assignment: <%= HttpUtility.HtmlEncode(AcctAssnRow.Serial_No) %></p><% } %>
  <p><a id="lnkback" runat="server">Back</a></p>
</form>
</body>
</html>
