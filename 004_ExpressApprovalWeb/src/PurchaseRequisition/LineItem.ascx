<%@ Control Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.PurchaseRequisition.LineItem" %>
<%@ Register TagPrefix="logic" Namespace="Common.Web.Logic" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="input" Namespace="Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="einput" Namespace="Express.Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="ajax" Namespace="AjaxControlToolkit" Assembly="Stubs" %>
<asp:Repeater ID="rptLineItems" runat="server" OnItemDataBound="rptLineItems_ItemDataBound">
  <HeaderTemplate><table><tr><th></th><th>Item</th><th>Text</th><th>Quantity</th><th>Price</th><th>Release code</th><th></th></tr></HeaderTemplate>
  <ItemTemplate>
    <tr>
      <td><asp:HiddenField ID="hiddenLineItem" runat="server" />
        <logic:Equal runat="server" Property="UserDecisionSupported" Value="False"><asp:CheckBox ID="chkSelected" runat="server" Checked="true" /></logic:Equal></td>
      <td><%# Eval("Preq_Item") %></td>
      <td><%# HttpUtility.HtmlEncode((string)Eval("Short_Text")) %></td>
      <td><%# Eval("Quantity") %></td>
      <td><%# Eval("C_Amt_Bapi") %> <%# HttpUtility.HtmlEncode((string)Eval("Currency")) %> / <%# Eval("Price_Unit") %></td>
      <td><logic:Equal runat="server" Property="UserDecisionSupported" Value="False"><span id="spnDescription" runat="server"><asp:Label ID="lblReleaseCode" runat="server" /></span></logic:Equal></td>
      <td><a id="itemclick" runat="server" href="#">Details</a></td>
    </tr>
    <tr id="detailsRow" runat="server" style="display:none">
      <td colspan="7">
        <div id="tabparent" runat="server">
          <div class="header"><ul>
            <li><a id="DetailsTab" runat="server" href="#">Details</a></li>
            <li><a id="NotesTab" runat="server" href="#">Notes</a></li>
            <li><a id="ApproverTab" runat="server" href="#">Approvers</a></li>
          </ul></div>
          <div id="tabSummary" runat="server" class="content">
            <a id="lnkMoreDetails" runat="server" href="#">More details</a>
            <ajax:CollapsiblePanelExtender ID="cpeMoreDetails" runat="server" TargetControlID="pnlMoreDetails" ExpandControlID="lnkMoreDetails"
              CollapseControlID="lnkMoreDetails" Collapsed="true" OnResolveControlID="cpeMoreDetails_ResolveControlId" />
            <asp:Panel ID="pnlMoreDetails" runat="server"><p>Document type <%# HttpUtility.HtmlEncode((string)Eval("Doc_Type")) %>, purchasing group <%# HttpUtility.HtmlEncode((string)Eval("Pur_Group")) %>,
              purchasing organisation <%# HttpUtility.HtmlEncode((string)Eval("Purch_Org")) %>, created by <%# HttpUtility.HtmlEncode((string)Eval("Created_By")) %>, changed on <%# HttpUtility.HtmlEncode((string)Eval("Ch_On")) %></p></asp:Panel>
          </div>
          <div id="tabNotes" runat="server" class="content">
            <p>Item text: <%# HttpUtility.HtmlEncode(PRInfo.GetItemText((string)Eval("Preq_Item"))) %></p>
            <p>Note: <%# HttpUtility.HtmlEncode(PRInfo.GetItemNote((string)Eval("Preq_Item"))) %></p>
          </div>
          <div id="tabApprovers" runat="server" class="content">
            <h4>Assigned to</h4>
            <asp:GridView ID="grdAssignedTo" runat="server" AutoGenerateColumns="false">
              <Columns>
                <asp:BoundField DataField="FirstName" HeaderText="First name" />
                <asp:BoundField DataField="LastName" HeaderText="Last name" />
                <asp:BoundField DataField="UserName" HeaderText="SAP user" />
              </Columns>
            </asp:GridView>
            <logic:Equal runat="server" Property="ShowPrevApprovals">
              <h4 id="lblHeader" runat="server">Approved by</h4>
              <asp:GridView ID="grdApprovedBy" runat="server" AutoGenerateColumns="false">
                <Columns>
                  <asp:BoundField DataField="FullName" HeaderText="Name" />
                  <asp:BoundField DataField="UserName" HeaderText="SAP user" />
                </Columns>
              </asp:GridView>
            </logic:Equal>
          </div>
        </div>
        <logic:Equal runat="server" Property="UserDecisionSupported">
          <p><a id="lnkAction" runat="server" href="#">Decide on this item</a></p>
          <ajax:ModalPopupExtender ID="ApprovePopup" runat="server" TargetControlID="lnkAction" PopupControlID="pnlAction" CancelControlID="lnkclose" />
          <asp:Panel ID="pnlAction" runat="server">
            <div id="messages" runat="server"></div>
            <p>Decision <input:DropDownList ID="cboAction" runat="server" AppendDataBoundItems="true" DataTextField="Value" DataValueField="Key"
              DataSource='<%# ((ExpressApproval.Web.Helper.WorkflowApprovalPage)Page).AllowedActions %>'><asp:ListItem Value="" Text="" /></input:DropDownList></p>
            <logic:Equal runat="server" Property="IsSSOEnabledWeb" Value="False">
              <p>SAP password <einput:UserPasswordCtl ID="txtPassword" runat="server" /></p>
            </logic:Equal>
            <p><asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
              <asp:LinkButton ID="lnkclose" runat="server" Text="Close" /></p>
          </asp:Panel>
        </logic:Equal>
      </td>
    </tr>
  </ItemTemplate>
  <FooterTemplate></table></FooterTemplate>
</asp:Repeater>
