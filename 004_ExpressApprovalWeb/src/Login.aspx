<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Login" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Sign in</title></head>
<body>
<form id="form1" runat="server" defaultbutton="btnLogin">
  <h1>Sign in</h1>
  <div id="messages" runat="server"></div>
  <p><label for="txtUserName">User name</label> <asp:TextBox ID="txtUserName" runat="server" /></p>
  <p><label for="txtPassword">SAP password</label> <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
  <p><asp:Button ID="btnLogin" runat="server" Text="Sign in" OnClick="btnLogin_Click" /></p>
</form>
</body>
</html>
