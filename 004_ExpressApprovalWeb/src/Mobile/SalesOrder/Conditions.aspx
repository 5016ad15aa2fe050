<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Mobile.SalesOrder.Conditions" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta name="viewport" content="width=device-width" /><title>Conditions</title></head>
<body>
<form id="form1" runat="server">
  <h1>Conditions of item <%= HttpUtility.HtmlEncode(LineItemNo) %></h1>
  <asp:Repeater ID="rptConditions" runat="server">
    <HeaderTemplate><table><tr><th>Step</th><th>Condition</th><th>Rate</th><th>Value</th><th>Calculation</th></tr></HeaderTemplate>
    <ItemTemplate><tr><td><%# HttpUtility.HtmlEncode(Eval("COND_ST_NO")) %></td><td><%# HttpUtility.HtmlEncode(Eval("COND_TYPE")) %> <%# HttpUtility.HtmlEncode(Eval("COND_TYPE_DESC")) %></td><td><%# HttpUtility.HtmlEncode(Eval("COND_VALUE")) %> <%# HttpUtility.HtmlEncode(Eval("CURRENCY")) %></td><td><%# HttpUtility.HtmlEncode(Eval("CONDVALUE")) %></td><td><%# HttpUtility.HtmlEncode(Eval("CALCTYPCON")) %> <%# HttpUtility.HtmlEncode(Eval("CALCTYPCONDESC")) %></td></tr></ItemTemplate>
    <FooterTemplate></table></FooterTemplate>
  </asp:Repeater>
  <p><a href="Approve.aspx?WorkflowItemId=<%= HttpUtility.UrlEncode(WorkflowItemId) %>">Back</a></p>
</form>
</body>
</html>
