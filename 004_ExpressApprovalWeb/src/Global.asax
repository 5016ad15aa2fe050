<%@ Application Language="C#" Inherits="ExpressApproval.Web.Global" %>
