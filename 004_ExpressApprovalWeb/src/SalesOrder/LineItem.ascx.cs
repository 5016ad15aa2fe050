/*
 * Renders one sales order line item. The page's repeater calls Populate with the order and the
 * bound item, which fills the item's text areas and its conditions repeater and stores both
 * objects in PageStore. At pre-render it registers jQuery scripts that expand the details row and
 * switch between the notes and conditions tabs.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Express.Common.Web.Code.Utility;
using Express.Common.Web.Helper;
using BLayerCommon;

using ExpressApproval.Web.Helper;

using ExpressApproval.BLayer.Helper;

namespace ExpressApproval.Web.SalesOrder
{
    public partial class LineItem : ExpressControl
    {
        /// <summary>
        /// Every lookup is keyed by the item's ITM_NUMBER field, so one order object serves each
        /// line of the repeater.
        /// </summary>
        public void Populate(SalesOrderInfo salesOrder, CommonRfcStructure item)
        {
            SalesOrderDetails = salesOrder;
            ItemDetails = item;

            lblMaterialSalesText.Text = SalesOrderDetails.GetItemMaterialText(ItemDetails.GetString("ITM_NUMBER"));
            lblItemNote.Text = SalesOrderDetails.GetItemNote(ItemDetails.GetString("ITM_NUMBER"));
            lblPOText.Text = SalesOrderDetails.GetItemPOText(ItemDetails.GetString("ITM_NUMBER"));

            // The conditions repeater renders nothing until DataBind runs after its data source is
            // set.
            rptConditions.DataSource = SalesOrderDetails.GetItemConditions(ItemDetails.GetString("ITM_NUMBER"));
            rptConditions.DataBind();
        }

        protected override void OnPreRender(EventArgs e)
        {
            // build the clientside scripts once per control
            ClientScriptManager clientScript = Page.ClientScript;

            // The key is this control's ClientID, so each line item on the page gets its own
            // script block.
            if (!clientScript.IsClientScriptBlockRegistered(this.ClientID))
            {
                clientScript.RegisterClientScriptBlock(this.GetType(), this.ClientID,
                    BuildDetailsToggle(clickitem.ClientID, detailsRow.ClientID) + "    " + BuildTabToggle());
                clientScript.RegisterClientScriptBlock(this.GetType(), this.ClientID, BuildTabToggle());
            }

            base.OnPreRender(e);
        }

        public bool HasAttachments
        {
            // Line items show no attachments; the value is fixed at false.
            get { return false; }
        }

        public bool HasNotes
        {
            // Reads the text areas, so it only reflects the item after Populate has filled them.
            get { return ((lblItemNote.Text != string.Empty) || (lblMaterialSalesText.Text != string.Empty) || (lblPOText.Text != string.Empty)); }
        }

        public CommonRfcStructure ItemDetails
        {
            // Values live in PageStore, keyed by this control instance and a name, so line items
            // on the same page do not overwrite one another.
            get { return (CommonRfcStructure)PageStore[this, "LineItem"]; }
            set { PageStore[this, "LineItem"] = value; }
        }

        public SalesOrderInfo SalesOrderDetails
        {
            get { return (SalesOrderInfo)PageStore[this, "SalesOrderInfo"]; }
            set { PageStore[this, "SalesOrderInfo"] = value; }
        }

        public string DetailsToggleScript
        {
            get { return (string)PageStore[this, "DetailsToggleScript"]; }
            set { PageStore[this, "DetailsToggleScript"] = value; }
        }

        private static string BuildDetailsToggle(string clickItem, string detailsRow)
        {
            // Braces are doubled because string.Format treats single braces as placeholders;
            // returning false from the click handler stops the link's default navigation.
            return string.Format("<script type='text/javascript'>$(document).ready(function() {{" + 
                "$('#{0}').click(function(){{if ($('#{1}').is(':hidden')) {{$('#{1}').show();}} " +
                "else {{$('#{1}').hide();}}return false;}});}});</script>", clickItem, detailsRow);
        }

        private string BuildTabToggle()
        {
            // Clicking a header link marks it active, hides every content pane inside box1 and
            // shows the pane whose id equals the link's rel attribute.
            return string.Format("<script type='text/javascript'>$(document).ready(function() {{" +
                "$('#{0} .content#{1}').hide(); $('#{0} .content#{1}').hide(); $('#{0} .content#{2}').hide(); " +
                "$('#{0} .header ul a').click(function(){{$('#{0} .header ul a').removeClass('active');$(this).addClass('active');" +
                "$('#{0} .content').hide();$('#{0}').find('#' + $(this).attr('rel')).show(); return false;}});}});</script>", 
                box1.ClientID, notes.ClientID, conditions.ClientID);
        }
    }
}
