using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Express.Common.Web.Code.Utility;
using Express.Common.Web.Helper;
using BLayerCommon;


using ExpressApproval.Web.Helper;

using ExpressApproval.BLayer.Helper;

namespace ExpressApproval.Web.ServiceEntry
{
    public partial class LineItem : ExpressControl
    {
        /// <summary>
        /// Looks the item up by line number, then finds the account assignment through the item's
        /// Pckg_No and line number. GetItem must return an item, or the second lookup fails.
        /// </summary>
        public void Populate(ServiceEntryInfo serviceEntryDetails, string itemId)
        {
            ServiceItem = serviceEntryDetails.GetItem(itemId);
            AccountAssignment = serviceEntryDetails.GetAccountAssignment(ServiceItem.GetString("Pckg_No"), itemId);
        }

        public CommonRfcStructure ServiceItem
        {
            // PageStore is keyed by this control instance, so each repeated line item keeps its
            // own copy.
            get { return (CommonRfcStructure)PageStore[this, "ServiceItem"]; }
            set { PageStore[this, "ServiceItem"] = value; }
        }

        public CommonRfcStructure AccountAssignment
        {
            get { return (CommonRfcStructure)PageStore[this, "AccountAssignment"]; }
            set { PageStore[this, "AccountAssignment"] = value; }
        }

        public bool HasAccountAssignment
        {
            // False when the lookup by package and line found no assignment; the markup uses this to
            // hide that section.
            get { return AccountAssignment != null; }
        }

        protected void cpeMoreDetails_ResolveControlId(object sender, AjaxControlToolkit.ResolveControlEventArgs e)
        {
            // Only the extender's siblings are searched. The first id match wins.
            foreach (Control ctl in ((AjaxControlToolkit.CollapsiblePanelExtender)sender).Parent.Controls)
            {
                if (ctl.ID == e.ControlID)
                {
                    e.Control = ctl;

                    return;
                }
            }
        }
    }
}
