<%@ Control Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.ServiceEntry.LineItem" %>
<%@ Register TagPrefix="logic" Namespace="Common.Web.Logic" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="ajax" Namespace="AjaxControlToolkit" Assembly="Stubs" %>
<tr id="divLineItem" runat="server">
  <td id="LineNoCell" runat="server"><%= HttpUtility.HtmlEncode(ServiceItem.GetString("EXT_LINE")) %></td>
  <td><a id="ServiceNo" runat="server" href="#"><%= HttpUtility.HtmlEncode(ServiceItem.GetString("SERVICE")) %></a></td>
  <td><%= HttpUtility.HtmlEncode(ServiceItem.GetString("SHORT_TEXT")) %></td>
  <td><%= HttpUtility.HtmlEncode(ServiceItem.GetString("QUANTITY")) %> <%= HttpUtility.HtmlEncode(ServiceItem.GetString("BASE_UOM")) %></td>
  <td><%= HttpUtility.HtmlEncode(ServiceItem.GetString("GR_PRICE")) %></td>
  <td><%= HttpUtility.HtmlEncode(ServiceItem.GetString("NET_VALUE")) %></td>
</tr>
<ajax:CollapsiblePanelExtender ID="cpeMoreDetails" runat="server" TargetControlID="DetailsLine" ExpandControlID="ServiceNo"
  CollapseControlID="ServiceNo" Collapsed="true" OnResolveControlID="cpeMoreDetails_ResolveControlId" />
<tr id="DetailsLine" runat="server">
  <td colspan="6">
    <logic:Equal ID="lgcAccAssignment" runat="server" Property="HasAccountAssignment">
      Account assignment: G/L account <%= HttpUtility.HtmlEncode(AccountAssignment.GetString("GL_ACCOUNT")) %>,
      cost centre <%= HttpUtility.HtmlEncode(AccountAssignment.GetString("COSTCENTER")) %>,
      business area <%= HttpUtility.HtmlEncode(AccountAssignment.GetString("BUS_AREA")) %>
    </logic:Equal>
  </td>
</tr>
