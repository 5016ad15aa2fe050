<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Resources.ErrorPage" %>
<!DOCTYPE html>
<html>
<head><title>Error</title></head>
<body>
  <h1>Error</h1>
  <p id="errormsg"><%= HttpUtility.HtmlEncode(ErrorMessage) %></p>
  <p><a href="<%= ResolveUrl("~/Default.aspx") %>">Back to the work items</a></p>
</body>
</html>
