<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.Mobile.SalesOrder.Approve" %>
<%@ Register TagPrefix="logic" Namespace="Common.Web.Logic" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="express" Namespace="Express.Common.Web.Helper" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="uc" TagName="ActionCtl" Src="~/Mobile/Helper/ActionCtl.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta name="viewport" content="width=device-width" /><title>Sales order</title></head>
<body>
<form id="form1" runat="server">
  <h1 id="POHeader" runat="server">Sales order</h1>
  <div id="messages" runat="server"></div>
  <logic:Equal ID="approved" runat="server" Property="IsActioned"><p>The sales order has been actioned.</p></logic:Equal>
  <logic:Equal ID="Equal3" runat="server" Property="IsActioned" Value="False">
    <logic:Equal ID="notFoundChk" runat="server" Property="WorkflowItemFound" Value="False"><p>This work item is not in your work list.</p></logic:Equal>
    <logic:Equal ID="Equal1" runat="server" Property="WorkflowItemFound">
      <div id="divPOFound" runat="server">
        <div id="Div2" runat="server">
          <p>Sales order <%= HttpUtility.HtmlEncode(SalesOrderDetails.SalesOrderIdShort) %> (<%= HttpUtility.HtmlEncode(SalesOrderDetails.DocTypeDesc) %>)</p>
          <p>Net value: <%= SalesOrderDetails.Header.GetDecimal("NET_VAL_HD") %> <%= HttpUtility.HtmlEncode(SalesOrderDetails.Header.GetString("CURRENCY")) %></p>
          <logic:Equal ID="lgcReason" runat="server" Property="HasOrderReason"><p>Order reason: <%= HttpUtility.HtmlEncode(SalesOrderDetails.Header.GetString("Ord_Reason")) %></p></logic:Equal>
          <logic:Equal ID="Equal6" runat="server" Property="HasReferenceNo"><p>Reference: <%= HttpUtility.HtmlEncode(SalesOrderDetails.Header.GetString("Ref_Doc")) %></p></logic:Equal>
          <logic:Equal ID="lgcForward" runat="server" Property="HasBeenForwarded"><p>Forwarded by <%= HttpUtility.HtmlEncode(ForwardedBy) %></p></logic:Equal>
          <p><a href="SalesInfo.aspx?WorkflowItemId=<%= HttpUtility.UrlEncode(WorkflowItemId) %>">Sales data</a> | <a href="CustomerAddress.aspx?WorkflowItemId=<%= HttpUtility.UrlEncode(WorkflowItemId) %>">Customer</a></p>
        </div>
        <asp:Repeater ID="rptLineItem" runat="server">
          <HeaderTemplate><ul></HeaderTemplate>
          <ItemTemplate><li><a href="LineItem.aspx?WorkflowItemId=<%# HttpUtility.UrlEncode(WorkflowItemId) %>&amp;item=<%# HttpUtility.UrlEncode(((BLayerCommon.CommonRfcStructure)Container.DataItem).GetString("ITM_NUMBER")) %>"><%# HttpUtility.HtmlEncode(((BLayerCommon.CommonRfcStructure)Container.DataItem).GetString("ITM_NUMBER")) %></a>
            <%# HttpUtility.HtmlEncode(((BLayerCommon.CommonRfcStructure)Container.DataItem).GetString("SHORT_TEXT")) %>, <%# ((BLayerCommon.CommonRfcStructure)Container.DataItem).GetDecimal("NET_VALUE") %>
            (<a href="Conditions.aspx?WorkflowItemId=<%# HttpUtility.UrlEncode(WorkflowItemId) %>&amp;LineItemNo=<%# HttpUtility.UrlEncode(((BLayerCommon.CommonRfcStructure)Container.DataItem).GetString("ITM_NUMBER")) %>">conditions</a>)</li></ItemTemplate>
          <FooterTemplate></ul></FooterTemplate>
        </asp:Repeater>
        <logic:Equal ID="Equal8" runat="server" Property="HasNotes">
          <p><asp:LinkButton ID="lnkComments" runat="server" Text="Notes" OnClick="lnkComments_Click" /></p>
          <logic:Equal runat="server" Property="CommentsFlag"><p><%= HttpUtility.HtmlEncode(SalesOrderDetails.GetFormHeaderNote()) %> <%= HttpUtility.HtmlEncode(SalesOrderDetails.GetHeaderNote()) %></p></logic:Equal>
        </logic:Equal>
        <logic:Equal ID="Equal10" runat="server" Property="HasAttachments"><h2><asp:Literal ID="Literal8" runat="server" Text="Attachments" /></h2></logic:Equal>
        <express:AttachmentsView ID="ctlAttach" runat="server" />
        <uc:ActionCtl ID="ctlAction" runat="server" />
      </div>
    </logic:Equal>
  </logic:Equal>
  <p><a href="<%= AppPath %>Mobile/Default.aspx">Back to the work items</a></p>
</form>
</body>
</html>
