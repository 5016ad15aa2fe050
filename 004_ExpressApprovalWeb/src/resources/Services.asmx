<%@ WebService Language="C#" Class="ExpressApproval.Web.Resources.Services" %>
