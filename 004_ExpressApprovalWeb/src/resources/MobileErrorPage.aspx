<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Resources.ErrorPage" %>
<!DOCTYPE html>
<html>
<head><meta name="viewport" content="width=device-width" /><title>Error</title></head>
<body>
  <h1>Error</h1>
  <p id="errormsg"><%= HttpUtility.HtmlEncode(ErrorMessage) %></p>
  <p><a href="<%= ResolveUrl("~/Mobile/Default.aspx") %>">Back</a></p>
</body>
</html>
