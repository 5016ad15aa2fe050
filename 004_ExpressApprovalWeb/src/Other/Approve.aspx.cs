using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Express.Common.Web.Helper;

using BLayerCommon;
using NLog;
using ExpressApproval.BLayer;
using ExpressApproval.BLayer.Helper;

using ExpressApproval.Web.Helper;
using BLayer;

namespace ExpressApproval.Web.Other
{
    public partial class Approve : WorkflowApprovalPage
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // On a postback nothing is rebound here; the child controls keep their state.
            if (!IsPostBack)
            {
                WorkflowItemId = Request.QueryString.Get("WorkflowItemId");
                ctlForward.SetWorkflowItemId(WorkflowItemId);

                // If the queue item is missing, the recipients grid is left empty.
                if (UserQueueItem != null)
                {
                    // The list of other recipients leaves out the current SAP user name passed in
                    // here.
                    grdAssignedTo.DataSource = new WorkflowHelper().GetRecipients(WorkflowItemId, UserSession.UserDetails.SAPUserName);
                    grdAssignedTo.DataBind();
                }
            }
        }

        /// <summary>
        /// Gets the workflow bus object.
        /// </summary>
        /// <returns></returns>
        public string GetWorkflowBusObject()
        {
            // the dynamic workflow needs more information in order to build a business object
            return UserQueueItem.WorkflowType == WorkflowTypeEnum.Other ? new CacheEngine().GetUnknownBusType(UserSession.UserDetails.SAPUserName, UserQueueItem.WorkflowItemId) : UserQueueItem.ObjectType;
        }

        /// <summary>
        /// Grids the assign to_ row data bound.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Web.UI.WebControls.GridViewRowEventArgs"/> instance containing the event data.</param>
        protected void grdAssignTo_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header, footer and pager rows have no recipient cells to mask.
            if (e.Row.RowType != DataControlRowType.DataRow)
            {
                return;
            }

            if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.DemoMode))
            {
                // Columns 1 and 2 are masked by position, so they must match the grid's column
                // order.
                e.Row.Cells[1].Text = "******";
                e.Row.Cells[2].Text = "******";
            }
        }

        #region User Actionableness
        /// <summary>
        /// Handles the ResolveControlId event of the cpeMoreDetails control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="AjaxControlToolkit.ResolveControlEventArgs"/> instance containing the event data.</param>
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

        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void btnOK_Click(object sender, EventArgs e)
        {
            // Leaves the item and returns to the application's start page.
            Response.Redirect(AppPath + "Default.aspx");
        }
        #endregion
    }
}
