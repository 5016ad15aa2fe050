<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Mobile.PurchaseOrder.SelectVendor" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta name="viewport" content="width=device-width" /><title>Select vendor</title></head>
<body>
<form id="form1" runat="server">
  <h1>Alternative invoicing party</h1>
  <p>Name <asp:TextBox ID="txtName" runat="server" /></p>
  <p>Vendor <asp:TextBox ID="txtId" runat="server" /></p>
  <p><asp:Button ID="cmdSearch" runat="server" Text="Search" OnClick="cmdSearch_Click" /></p>
  <asp:Repeater ID="rptVendorList" runat="server">
    <HeaderTemplate><ul></HeaderTemplate>
    <ItemTemplate><li><a href="Approve.aspx?WorkflowItemId=<%# HttpUtility.UrlEncode(WorkflowItemId) %>&amp;VendorId=<%# HttpUtility.UrlEncode(Convert.ToString(Eval("VendorId"))) %>&amp;VendorOption=<%# HttpUtility.UrlEncode(VendorOption) %>"><%# HttpUtility.HtmlEncode(Eval("VendorId")) %></a> <%# HttpUtility.HtmlEncode(Eval("Description")) %></li></ItemTemplate>
    <FooterTemplate></ul></FooterTemplate>
  </asp:Repeater>
  <div id="pager" runat="server"></div>
  <p><a href="Approve.aspx?WorkflowItemId=<%= HttpUtility.UrlEncode(WorkflowItemId) %>">Back</a></p>
</form>
</body>
</html>
