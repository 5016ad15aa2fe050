<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Mobile.PurchaseRequisition.LineItem" %>
<%@ Register TagPrefix="logic" Namespace="Common.Web.Logic" Assembly="ExpressApprovalWeb" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta name="viewport" content="width=device-width" /><title>Requisition item</title></head>
<body>
<form id="form1" runat="server">
  <h1 id="POHeader" runat="server">Requisition item</h1>
  <div id="messages" runat="server"></div>
  <logic:Equal ID="notFoundChk" runat="server" Property="WorkflowItemFound" Value="False"><p>This work item is not in your work list.</p></logic:Equal>
  <logic:Equal ID="Equal1" runat="server" Property="WorkflowItemFound">
    <div id="divPOFound" runat="server">
      <div id="Div2" runat="server">
        <p>Requisition <%= HttpUtility.HtmlEncode(PRInfo.PRNumberShort) %>, item <%= HttpUtility.HtmlEncode(LineItemDetails.Preq_Item) %></p>
        <p>Text: <%= HttpUtility.HtmlEncode(LineItemDetails.Short_Text) %></p>
        <p>Quantity: <%= LineItemDetails.Quantity %></p>
        <p>Price: <%= LineItemDetails.C_Amt_Bapi %> <%= HttpUtility.HtmlEncode(LineItemDetails.Currency) %> per <%= LineItemDetails.Price_Unit %></p>
        <p>Purchasing group: <%= HttpUtility.HtmlEncode(LineItemDetails.Pur_Group) %>, created by <%= HttpUtility.HtmlEncode(LineItemDetails.Created_By) %></p>
        <p>Item text: <%= HttpUtility.HtmlEncode(PRInfo.GetItemText(LineItemDetails.Preq_Item)) %></p>
        <p>Note: <%= HttpUtility.HtmlEncode(PRInfo.GetItemNote(LineItemDetails.Preq_Item)) %></p>
      </div>
    </div>
  </logic:Equal>
  <p><a href="Approve.aspx?WorkflowItemId=<%= HttpUtility.UrlEncode(WorkflowItemId) %>">Back</a></p>
</form>
</body>
</html>
