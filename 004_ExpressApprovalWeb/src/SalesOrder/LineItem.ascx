<%@ Control Language="C#" AutoEventWireup="true" Inherits="ExpressApproval.Web.SalesOrder.LineItem" %>
<%@ Register TagPrefix="logic" Namespace="Common.Web.Logic" Assembly="ExpressApprovalWeb" %>
<%@ Register TagPrefix="input" Namespace="Common.Web.InputControls" Assembly="ExpressApprovalWeb" %>
<tr id="clickitem" runat="server">
  <td><a href="#"><%= HttpUtility.HtmlEncode(ItemDetails.GetString("ITM_NUMBER")) %></a></td>
  <td><%= HttpUtility.HtmlEncode(ItemDetails.GetString("MATERIAL")) %></td>
  <td><%= HttpUtility.HtmlEncode(ItemDetails.GetString("SHORT_TEXT")) %></td>
  <td><%= HttpUtility.HtmlEncode(ItemDetails.GetString("REQ_QTY")) %> <%= HttpUtility.HtmlEncode(ItemDetails.GetString("SALES_UNIT")) %></td>
  <td><%= HttpUtility.HtmlEncode(ItemDetails.GetString("NET_VALUE")) %> <%= HttpUtility.HtmlEncode(ItemDetails.GetString("CURRENCY")) %></td>
</tr>
<tr id="detailsRow" runat="server" style="display:none">
  <td colspan="5">
    <div id="box1" runat="server">
      <div class="header"><ul>
        <li><a href="#" rel="<%= summary.ClientID %>">Summary</a></li>
        <logic:Equal ID="Equal12" runat="server" Property="HasNotes"><li><a href="#" rel="<%= notes.ClientID %>">Notes</a></li></logic:Equal>
        <li><a href="#" rel="<%= conditions.ClientID %>">Conditions</a></li>
      </ul></div>
      <div id="summary" runat="server" class="content">
        <p>Plant <%= HttpUtility.HtmlEncode(ItemDetails.GetString("PLANT")) %>, material <%= HttpUtility.HtmlEncode(ItemDetails.GetString("MATERIAL")) %>: <%= HttpUtility.HtmlEncode(ItemDetails.GetString("SHORT_TEXT")) %></p>
      </div>
      <div id="notes" runat="server" class="content">
        <p>Material sales text<br /><input:TextArea ID="lblMaterialSalesText" runat="server" ReadOnly="true" Rows="3" /></p>
        <p>Item note<br /><input:TextArea ID="lblItemNote" runat="server" ReadOnly="true" Rows="3" /></p>
        <p>Purchase order text<br /><input:TextArea ID="lblPOText" runat="server" ReadOnly="true" Rows="3" /></p>
      </div>
      <div id="conditions" runat="server" class="content">
        <asp:Repeater ID="rptConditions" runat="server">
          <HeaderTemplate><table><tr><th>Step</th><th>Condition</th><th>Amount</th><th>Value</th><th>Calculation</th></tr></HeaderTemplate>
          <ItemTemplate><tr>
            <td><%# Eval("COND_ST_NO") %></td>
            <td><%# HttpUtility.HtmlEncode((string)Eval("COND_TYPE")) %> <%# HttpUtility.HtmlEncode((string)Eval("COND_TYPE_DESC")) %></td>
            <td><%# Eval("COND_VALUE") %> <%# HttpUtility.HtmlEncode((string)Eval("CURRENCY")) %></td>
            <td><%# Eval("CONDVALUE") %></td>
            <td><%# HttpUtility.HtmlEncode((string)Eval("CALCTYPCON")) %> <%# HttpUtility.HtmlEncode((string)Eval("CALCTYPCONDESC")) %></td>
          </tr></ItemTemplate>
          <FooterTemplate></table></FooterTemplate>
        </asp:Repeater>
      </div>
    </div>
  </td>
</tr>
