<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Default" %>
<%@ Register TagPrefix="logic" Namespace="Common.Web.Logic" Assembly="ExpressApprovalWeb" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Work items</title></head>
<body>
<form id="form1" runat="server">
  <h1>Work items</h1>
  <p><%= HttpUtility.HtmlEncode(Express.Common.Web.Helper.UserSession.UserDetails.FirstName + " " + Express.Common.Web.Helper.UserSession.UserDetails.LastName) %>
    <logic:Equal ID="lgcAdmin" runat="server" Property="IsAdministrator"> | <a href="<%= AppPath %>Admin/WorkflowMapping.aspx">Workflow mapping</a></logic:Equal></p>
  <div id="messages" runat="server" class="messages"></div>
  <p id="tabs"><asp:Button ID="btnCurrentUser" runat="server" Text="My work items" OnClick="btnCurrentUser_Click" />
    <asp:Button ID="btnOtherUser" runat="server" Text="Work items of" OnClick="btnOtherUser_Click" /><asp:DropDownList ID="cboOtherUser" runat="server" />
    <asp:Button ID="btnAdministration" runat="server" Text="Every queue" OnClick="btnAdministration_Click" /></p>
  <p id="infotext" runat="server"></p>
  <asp:Repeater ID="rptApproval" runat="server">
    <HeaderTemplate>
      <table id="worklist">
        <tr><th>Item</th><th>Subject</th><th>Type</th><th>Created by</th><th>Created on</th><asp:PlaceHolder runat="server" Visible="<%# DisplayWrkFlowPriority %>"><th>Priority</th></asp:PlaceHolder><th>Status</th></tr>
    </HeaderTemplate>
    <ItemTemplate>
        <tr>
          <td><a href="<%# HttpUtility.HtmlAttributeEncode((string)Eval("Url")) %>"><%# HttpUtility.HtmlEncode(Eval("WorkflowItemIdDisplay")) %></a></td>
          <td><a href="<%# HttpUtility.HtmlAttributeEncode((string)Eval("Url")) %>"><%# HttpUtility.HtmlEncode(Eval("Subject")) %></a></td>
          <td><%# HttpUtility.HtmlEncode(Eval("WorkflowType")) %></td>
          <td><%# HttpUtility.HtmlEncode(Eval("CreatedBy")) %></td>
          <td><%# Eval("CreatedOn", "{0:d}") %></td>
          <asp:PlaceHolder runat="server" Visible="<%# DisplayWrkFlowPriority %>"><td><%# HttpUtility.HtmlEncode(Eval("Priority")) %></td></asp:PlaceHolder>
          <td><%# HttpUtility.HtmlEncode(Eval("Status")) %></td>
        </tr>
    </ItemTemplate>
    <FooterTemplate>
      </table>
    </FooterTemplate>
  </asp:Repeater>
  <div id="pager" runat="server"></div>
</form>
</body>
</html>
