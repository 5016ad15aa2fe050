<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Mobile.PurchaseOrder.Conditions" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta name="viewport" content="width=device-width" /><title>Purchase order terms</title></head>
<body>
<form id="form1" runat="server">
  <h1 id="POHeader" runat="server"></h1>
  <% if (POInfo != null) { %>
  <p>Vendor: <%= HttpUtility.HtmlEncode(POInfo.Header.Vendor + " " + POInfo.Header.Vend_Name) %></p>
  <p>Document type: <%= HttpUtility.HtmlEncode(POInfo.Header.Doc_Type) %></p>
  <p>Created: <%= HttpUtility.HtmlEncode(POInfo.Header.Created_On) %> by <%= HttpUtility.HtmlEncode(POInfo.Header.Created_By) %></p>
  <p>Purchasing organisation / group: <%= HttpUtility.HtmlEncode(POInfo.Header.Purch_Org) %> / <%= HttpUtility.HtmlEncode(POInfo.Header.Pur_Group) %></p>
  <p>Currency: <%= HttpUtility.HtmlEncode(POInfo.Header.Currency) %></p>
  <p>Our reference: <%= HttpUtility.HtmlEncode(POInfo.Header.Our_Ref) %></p>
  <% } else { %><p>No purchase order is open.</p><% } %>
  <p><a id="lnkback" runat="server">Back</a></p>
</form>
</body>
</html>
