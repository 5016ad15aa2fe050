<%@ Page Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.SalesOrder.Approve" %>
<%@ Register TagPrefix="logic" Namespace="Common.Web.Logic" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="ajax" Namespace="AjaxControlToolkit" Assembly="Stubs" %>
<%@ Register TagPrefix="input" Namespace="Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="einput" Namespace="Express.Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="express" Namespace="Express.Common.Web.Helper" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="uc" TagName="ApproveCtl" Src="~/Helper/ApproveCtl.ascx" %>
<%@ Register TagPrefix="uc" TagName="Forward" Src="~/Helper/Forward.ascx" %>
<%@ Register TagPrefix="uc" TagName="ContactClient" Src="~/Helper/ContactClient.ascx" %>
<%@ Register TagPrefix="uc" TagName="SOLineItem" Src="~/SalesOrder/LineItem.ascx" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Sales order</title><script type="text/javascript" src="/javascript/jquery/jquery.min.js"></script></head>
<body>
<form id="form1" runat="server">
  <h1>Sales order</h1>
  <div id="messages" runat="server"></div>
  <logic:Equal ID="Equal5" runat="server" Property="IsActioned"><p>The sales order has been actioned.</p></logic:Equal>
  <logic:Equal ID="Equal2" runat="server" Property="IsActioned" Value="False">
    <logic:Equal ID="notFoundChk" runat="server" Property="WorkflowItemFound" Value="False"><p>This work item is not in your work list.</p></logic:Equal>
    <logic:Equal ID="Equal1" runat="server" Property="WorkflowItemFound">
      <div id="Div1" runat="server">
        <p><%= HttpUtility.HtmlEncode(SalesOrderDetails.DocTypeDesc) %> <%= HttpUtility.HtmlEncode(SalesOrderDetails.SalesOrderIdShort) %> of <%= HttpUtility.HtmlEncode(SalesOrderDetails.Header.GetString("Doc_Date")) %></p>
        <p><asp:Literal ID="Literal48" runat="server" Text="Sold-to party" />: <%= HttpUtility.HtmlEncode(SalesOrderDetails.Header.GetString("Sold_To")) %> <%= HttpUtility.HtmlEncode(SalesOrderDetails.SoldToAddress.GetString("Name")) %></p>
        <p>Net value: <%= HttpUtility.HtmlEncode(SalesOrderDetails.Header.GetString("Net_Val_Hd")) %> <%= HttpUtility.HtmlEncode(SalesOrderDetails.Header.GetString("Currency")) %>;
          customer reference: <%= HttpUtility.HtmlEncode(SalesOrderDetails.Header.GetString("Purch_No")) %>; created by <%= HttpUtility.HtmlEncode(SalesOrderDetails.Header.GetString("Created_By")) %></p>
        <logic:Equal ID="lgcReason" runat="server" Property="HasOrderReason"><p>Order reason: <%= HttpUtility.HtmlEncode(SalesOrderDetails.Header.GetString("Ord_Reason")) %></p></logic:Equal>
        <logic:Equal ID="Equal3" runat="server" Property="HasReferenceNo"><p>Reference document: <%= HttpUtility.HtmlEncode(SalesOrderDetails.Header.GetString("Ref_Doc")) %></p></logic:Equal>
        <logic:Equal ID="lgcForward" runat="server" Property="HasBeenForwarded"><p>Forwarded by <%= HttpUtility.HtmlEncode(ForwardedBy) %></p></logic:Equal>
        <logic:Equal ID="Equal6" runat="server" Property="HasNotes">
          <p>Notes: <%= HttpUtility.HtmlEncode(SalesOrderDetails.GetHeaderNote()) %></p>
          <p>Form notes: <%= HttpUtility.HtmlEncode(SalesOrderDetails.GetFormHeaderNote()) %></p>
        </logic:Equal>
      </div>
      <asp:Repeater ID="rptLineItems" runat="server" OnItemDataBound="rptLineItems_DataBound">
        <HeaderTemplate><table><tr><th>Item</th><th>Material</th><th>Text</th><th>Quantity</th><th>Net value</th></tr></HeaderTemplate>
        <ItemTemplate><uc:SOLineItem ID="item" runat="server" /></ItemTemplate>
        <FooterTemplate></table></FooterTemplate>
      </asp:Repeater>
      <div id="pager" runat="server"></div>
      <logic:Equal ID="Equal13" runat="server" Property="HasHeaderAttachments"><h2>Attachments</h2><express:AttachmentsView ID="ctlAttach" runat="server" /></logic:Equal>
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
      <logic:Equal ID="lgcNotifyClient1" runat="server" Property="CanContactClient"><p><a id="btnNotifyClient" runat="server" href="#">Contact the creator</a></p></logic:Equal>
      <uc:ContactClient ID="ctlContactClient" runat="server" />
      <logic:Equal ID="chkUD" runat="server" Property="UserDecisionSupported">
        <h2>Decision</h2>
        <uc:ApproveCtl ID="ctlAction" runat="server" />
      </logic:Equal>
      <logic:Equal ID="Equal10" runat="server" Property="UserDecisionSupported" Value="False">
        <p>No workflow decision is available for this sales order.</p>
      </logic:Equal>
      <%-- Sales orders are decided only through workflow decisions: the direct approve and reject
           (whose handlers always throw) stay hidden. --%>
      <asp:PlaceHolder ID="phDirect" runat="server" Visible="false">
        <p>Approver <asp:Label ID="lblSelectUser" runat="server" /></p>
        <logic:Equal ID="SSOEnabledCheck" runat="server" Property="IsSSOEnabledWeb" Value="False">
          <p>SAP password <einput:UserPasswordCtl ID="txtPasswordStd" runat="server" /></p>
        </logic:Equal>
        <logic:Equal ID="Equal7" runat="server" Property="IsWebSAPLoginTicketWinPwdMethod">
          <p>Windows password <einput:UserPasswordCtl ID="txtWinPasswordStd" runat="server" /></p>
        </logic:Equal>
        <p>Comments<br /><input:TextArea ID="txtComments" runat="server" Rows="3" /></p>
        <asp:Button ID="btnApprove" runat="server" Text="Approve" OnClick="btnApprove_Click" />
        <logic:Equal ID="Equal4" runat="server" Property="SupportsRejections"><asp:Button ID="btnReject" runat="server" Text="Reject" OnClick="btnReject_Click" /></logic:Equal>
      </asp:PlaceHolder>
    </logic:Equal>
  </logic:Equal>
  <p><asp:Button ID="btnOK" runat="server" Text="Back to the work items" OnClick="btnOK_Click" /></p>
</form>
</body>
</html>
