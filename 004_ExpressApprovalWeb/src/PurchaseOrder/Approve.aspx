<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.PurchaseOrder.Approve" %>
<%@ Register TagPrefix="logic" Namespace="Common.Web.Logic" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="input" Namespace="Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="einput" Namespace="Express.Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="express" Namespace="Express.Common.Web.Helper" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="ajax" Namespace="AjaxControlToolkit" Assembly="Stubs" %>
<%@ Register TagPrefix="uc" TagName="ApproveCtl" Src="~/Helper/ApproveCtl.ascx" %>
<%@ Register TagPrefix="uc" TagName="Forward" Src="~/Helper/Forward.ascx" %>
<%@ Register TagPrefix="uc" TagName="ContactClient" Src="~/Helper/ContactClient.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Purchase order</title></head>
<body>
<form id="form1" runat="server">
  <asp:ScriptManager ID="ScriptManager1" runat="server" />
  <h1>Purchase order <%= HttpUtility.HtmlEncode(PONumber) %></h1>
  <div id="messages" runat="server"></div>
  <logic:Equal ID="Equal5" runat="server" Property="IsActioned"><p>The purchase order has been actioned.</p></logic:Equal>
  <logic:Equal ID="Equal2" runat="server" Property="IsActioned" Value="False">
    <logic:Equal ID="notFoundChk" runat="server" Property="POFound" Value="False"><p><%= HttpUtility.HtmlEncode(PurchaseOrderMessage) %></p></logic:Equal>
    <logic:Equal ID="Equal1" runat="server" Property="POFound">
      <div id="Div1" runat="server">
        <p><asp:Literal ID="Literal48" runat="server" Text="Vendor" />: <span id="lblVendorName" runat="server"><%= HttpUtility.HtmlEncode(POInfo.Header.Vend_Name) %></span></p>
        <logic:Equal ID="lgcOurRef" runat="server" Property="ShowOurRef"><p>Our reference: <%= HttpUtility.HtmlEncode(POInfo.Header.Our_Ref) %></p></logic:Equal>
        <logic:Equal ID="lgcForward" runat="server" Property="HasBeenForwarded"><p>Forwarded by <%= HttpUtility.HtmlEncode(ForwardedBy) %></p></logic:Equal>
        <logic:Equal ID="lgHasNotes" runat="server" Property="HasNotes"><p>This purchase order has notes.</p></logic:Equal>
      </div>
      <asp:Repeater ID="rptLineItems" runat="server" OnItemDataBound="rptLineItems_ItemDataBound">
        <HeaderTemplate><table><tr><th>Item</th><th>Text</th><th>Quantity</th><th>Value</th></tr></HeaderTemplate>
        <ItemTemplate><tr><td><%# Eval("Po_Item") %> <span id="spanDelete" runat="server" style="display:none">(deleted)</span></td><td><%# HttpUtility.HtmlEncode((string)Eval("Short_Text")) %></td><td><%# Eval("Quantity") %></td><td><%# Eval("Gros_Value") %></td></tr></ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
      </asp:Repeater>
      <logic:Equal ID="Equal13" runat="server" Property="HasAttachments"><h2>Attachments</h2></logic:Equal>
      <logic:Equal ID="Equal6" runat="server" Property="HasAttachments"><express:AttachmentsView ID="ctlAttach" runat="server" /></logic:Equal>
      <p><a id="lnkMoreDetails" runat="server" href="#">More details</a></p>
      <ajax:CollapsiblePanelExtender ID="cpeMoreDetails" runat="server" TargetControlID="pnlMoreDetails" ExpandControlID="lnkMoreDetails"
        CollapseControlID="lnkMoreDetails" Collapsed="true" OnResolveControlID="cpeMoreDetails_ResolveControlId" />
      <asp:Panel ID="pnlMoreDetails" runat="server">
      <h2><asp:Literal ID="Literal1" runat="server" Text="Assigned to" /></h2>
      <asp:GridView ID="grdAssignedTo" runat="server" AutoGenerateColumns="false" OnRowDataBound="grdAssignTo_RowDataBound">
        <Columns>
          <asp:BoundField DataField="FirstName" HeaderText="First name" />
          <asp:BoundField DataField="LastName" HeaderText="Last name" />
          <asp:BoundField DataField="UserName" HeaderText="SAP user" />
        </Columns>
      </asp:GridView>
      <logic:Equal ID="Equal17" runat="server" Property="ShowPrevApprovals">
        <logic:Equal ID="lgcApproved" runat="server" Property="AtLeastOneApproval"><h2><asp:Literal ID="Literal2" runat="server" Text="Approved by" /></h2></logic:Equal>
        <asp:GridView ID="grdApprovedBy" runat="server" AutoGenerateColumns="false">
          <Columns>
            <asp:BoundField DataField="FullName" HeaderText="Name" />
            <asp:BoundField DataField="UserName" HeaderText="SAP user" />
          </Columns>
        </asp:GridView>
      </logic:Equal>
      </asp:Panel>
      <logic:Equal ID="lgcCanForward" runat="server" Property="CanForwardWorkflowItem"><p><a id="btnNotify" runat="server" href="#">Forward this work item</a></p></logic:Equal>
      <uc:Forward ID="ctlForward" runat="server" />
      <logic:Equal ID="lgcNotifyClient1" runat="server" Property="CanContactClient"><p><a id="btnNotifyClient" runat="server" href="#">Contact the creator</a></p></logic:Equal>
      <uc:ContactClient ID="ctlContactClient" runat="server" />
      <logic:Equal ID="Equal11" runat="server" Property="ShowWarning">
        <p><asp:Literal ID="Literal8" runat="server" Text="This purchase order exceeds the high value limit." />
          <asp:Button ID="cmdProceed" runat="server" Text="Proceed" OnClick="cmdProceed_click" /></p>
      </logic:Equal>
      <logic:Equal ID="Equal10" runat="server" Property="ShowWarning" Value="False">
        <logic:Equal ID="chkUD" runat="server" Property="UserDecisionSupported">
          <h2>Decision</h2>
          <uc:ApproveCtl ID="ctlAction" runat="server" />
        </logic:Equal>
        <logic:Equal ID="Equal9" runat="server" Property="UserDecisionSupported" Value="False">
          <logic:Equal ID="Equal14" runat="server" Property="IsNonNominatedProcessEnabled">
            <asp:UpdatePanel ID="updAuth" runat="server"><ContentTemplate>
              <p><asp:Literal ID="Literal3" runat="server" Text="Vendor process" />
                <input:DropDownList ID="cboVendorOption" runat="server" AutoPostBack="true" DataValueField="VendorProcessId" DataTextField="VendorProcessDesc" /></p>
              <logic:Equal ID="Equal15" runat="server" Property="ShowAltInvoicingParty"><p>Alternative invoicing party <asp:TextBox ID="txtAlternateVendor" runat="server" /></p></logic:Equal>
            </ContentTemplate></asp:UpdatePanel>
          </logic:Equal>
          <logic:Equal ID="Equal8" runat="server" Property="ReleaseCodesFound" Value="False"><p>No release codes are due from you.</p></logic:Equal>
          <logic:Equal ID="Equal12" runat="server" Property="ReleaseCodesFound">
            <p><asp:Literal ID="Literal4" runat="server" Text="Release codes" /></p>
            <asp:Repeater ID="rptReleaseItems" runat="server">
              <ItemTemplate><p><asp:CheckBox ID="chkReleaseCode" runat="server" /> <asp:Label ID="lblReleaseCode" runat="server" Text='<%# Container.DataItem %>' /></p></ItemTemplate>
            </asp:Repeater>
          </logic:Equal>
          <logic:Equal ID="SSOEnabledCheck" runat="server" Property="IsSSOEnabledWeb" Value="False">
            <p><asp:Literal ID="Literal5" runat="server" Text="SAP password" /> <einput:UserPasswordCtl ID="txtPasswordStd" runat="server" /></p>
          </logic:Equal>
          <logic:Equal ID="Equal3" runat="server" Property="IsWebSAPLoginTicketWinPwdMethod">
            <p><asp:Literal ID="Literal6" runat="server" Text="Windows password" /> <einput:UserPasswordCtl ID="txtWinPasswordStd" runat="server" /></p>
          </logic:Equal>
          <p><asp:Literal ID="Literal7" runat="server" Text="Comments" /><br /><input:TextArea ID="txtComments" runat="server" Rows="3" /></p>
          <logic:Equal ID="Equal7" runat="server" Property="ReleaseCodesFound"><asp:Button ID="btnApprove" runat="server" Text="Approve" OnClick="btnApprove_Click" /></logic:Equal>
          <logic:Equal ID="Equal4" runat="server" Property="SupportsRejections"><asp:Button ID="btnReject" runat="server" Text="Reject" OnClick="btnReject_Click" /></logic:Equal>
        </logic:Equal>
      </logic:Equal>
    </logic:Equal>
  </logic:Equal>
  <p><asp:Button ID="btnOK" runat="server" Text="Back to the work items" OnClick="btnOK_Click" /></p>
</form>
</body>
</html>
