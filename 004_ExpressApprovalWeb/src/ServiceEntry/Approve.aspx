<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.ServiceEntry.Approve" %>
<%@ Register TagPrefix="logic" Namespace="Common.Web.Logic" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="ajax" Namespace="AjaxControlToolkit" Assembly="Stubs" %>
<%@ Register TagPrefix="input" Namespace="Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="express" Namespace="Express.Common.Web.Helper" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="uc" TagName="ApproveCtl" Src="~/Helper/ApproveCtl.ascx" %>
<%@ Register TagPrefix="uc" TagName="Forward" Src="~/Helper/Forward.ascx" %>
<%@ Register TagPrefix="uc" TagName="SELineItem" Src="~/ServiceEntry/LineItem.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Service entry sheet</title></head>
<body>
<form id="form1" runat="server">
  <h1>Service entry sheet</h1>
  <logic:Equal ID="Equal5" runat="server" Property="IsActioned"><p>The service entry sheet has been actioned.</p></logic:Equal>
  <logic:Equal ID="Equal3" runat="server" Property="IsActioned" Value="False">
    <logic:Equal ID="notFoundChk" runat="server" Property="WorkflowItemFound" Value="False"><p>This work item is not in your work list.</p></logic:Equal>
    <logic:Equal ID="Equal1" runat="server" Property="WorkflowItemFound">
      <div id="Div1" runat="server">
        <p>Entry sheet <%= HttpUtility.HtmlEncode(EntrySheetId) %>: <%= HttpUtility.HtmlEncode(ServiceEntryDetails.Header.GetString("SHORT_TEXT")) %></p>
        <p>Purchase order <%= HttpUtility.HtmlEncode(ServiceEntryDetails.Header.GetString("PO_NUMBER")) %> item <%= HttpUtility.HtmlEncode(ServiceEntryDetails.Header.GetString("PO_ITEM")) %>;
          external number <%= HttpUtility.HtmlEncode(ServiceEntryDetails.Header.GetString("EXT_NUMBER")) %></p>
        <p><asp:Literal ID="Literal48" runat="server" Text="Created by" />: <%= HttpUtility.HtmlEncode(ServiceEntryDetails.Header.GetString("CREATED_BY")) %> on <%= HttpUtility.HtmlEncode(ServiceEntryDetails.Header.GetString("DOC_DATE")) %>;
          net value <%= HttpUtility.HtmlEncode(ServiceEntryDetails.Header.GetString("NET_VALUE")) %> <%= HttpUtility.HtmlEncode(ServiceEntryDetails.Header.GetString("CURRENCY")) %></p>
        <logic:Equal ID="Equal6" runat="server" Property="HasBeenForwarded"><p>Forwarded by <%= HttpUtility.HtmlEncode(ForwardedBy) %></p></logic:Equal>
        <logic:Equal ID="lgHasNotes" runat="server" Property="HasNotes">
          <p>Header text<br /><input:TextArea ID="lblHeaderText" runat="server" ReadOnly="true" Rows="3" /></p>
          <p>Header notes<br /><input:TextArea ID="lblHeaderNotes" runat="server" ReadOnly="true" Rows="3" /></p>
        </logic:Equal>
      </div>
      <asp:Repeater ID="rptLineItems" runat="server" OnItemDataBound="rptLineItems_DataBound">
        <HeaderTemplate><table><tr><th>Line</th><th>Service</th><th>Text</th><th>Quantity</th><th>Price</th><th>Net value</th></tr></HeaderTemplate>
        <ItemTemplate><uc:SELineItem ID="ctlitem" runat="server" /></ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
      </asp:Repeater>
      <div id="pager" runat="server"></div>
      <logic:Equal ID="Equal13" runat="server" Property="HasAttachments"><h2>Attachments</h2><express:AttachmentsView ID="ctlAttach" runat="server" /></logic:Equal>
      <p><a id="lnkMoreDetails" runat="server" href="#">More details</a></p>
      <ajax:CollapsiblePanelExtender ID="cpeMoreDetails" runat="server" TargetControlID="pnlMoreDetails" ExpandControlID="lnkMoreDetails"
        CollapseControlID="lnkMoreDetails" Collapsed="true" OnResolveControlID="cpeMoreDetails_ResolveControlId" />
      <asp:Panel ID="pnlMoreDetails" runat="server">
      <h2>Assigned to</h2>
      <asp:GridView ID="grdAssignedTo" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdAssignTo_RowDataBound">
        <Columns>
          <asp:BoundField DataField="FirstName" HeaderText="First name" />
          <asp:BoundField DataField="LastName" HeaderText="Last name" />
          <asp:BoundField DataField="UserName" HeaderText="SAP user" />
        </Columns>
      </asp:GridView>
      </asp:Panel>
      <logic:Equal ID="lgcCanForward" runat="server" Property="CanForwardWorkflowItem"><p><a id="btnNotify" runat="server" href="#">Forward this work item</a></p></logic:Equal>
      <uc:Forward ID="ctlForward" runat="server" />
      <h2>Decision</h2>
      <uc:ApproveCtl ID="ctlAction" runat="server" />
    </logic:Equal>
  </logic:Equal>
  <p><asp:Button ID="btnOK" runat="server" Text="Back to the work items" OnClick="btnOK_Click" /></p>
</form>
</body>
</html>
