/*
 * Admin screen that lists workflow type mappings in a grid and lets an administrator add, edit or
 * delete one through a modal popup. It also saves the global known-workflow-types-only switch.
 * Page_Load binds the grid, the workflow type list and the switch only on the first request. The
 * popup's hidden field carries the mapping id between ShowPopup and btnSave_Click: an empty value
 * means insert and a positive id means update. After a save or delete, the grid is rebound from
 * WorkflowTypeMap.WorkflowMapping so it shows the change.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using BLayer;
using BLayerCommon;
using Common.Utility;
using Common.Web.Logic;
using ExpressApproval.BLayer;
using Express.Common.Web.Helper;

namespace ExpressApproval.Web.Admin
{
    public partial class WorkflowMapping : ExpressAdminPage
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps postbacks from overwriting the grid, the
            // dropdown and the user's switch selection.
            if (!IsPostBack)
            {
                //load the grid with workflow map settings
                grdItems.DataSource = WorkflowTypeMap.WorkflowMapping;
                grdItems.DataBind();

                // The dropdown must already hold the supported types before ShowPopup sets
                // SelectedValue from a stored mapping.
                cboWorkflowType.DataSource = ExpressApproval.BLayer.WorkflowTypeMap.GetSupportedTypeList();
                cboWorkflowType.DataBind();
                
                //load system settings
                if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.KnownWorkflowTypesOnly))
                    cboKnownWorkflowTypesOnly.SelectedValue = "Yes";
                else
                    cboKnownWorkflowTypesOnly.SelectedValue = "No";

            }
        }

        /// <summary>
        /// Opens the popup in insert mode.
        /// </summary>
        protected void btnAddType_Click(object sender, EventArgs e)
        {
            //clear the screen fields
            txtBusObj.Text = string.Empty;
            txtExternalType.Text = string.Empty;
            // Clearing the hidden id makes btnSave_Click take the insert path, and passing -1
            // makes ShowPopup skip loading a record.
            ctlHidden.Value = string.Empty;
            ShowPopup(-1);
        }

        protected void grdItems_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Both ids start at -1, so a command argument that cannot be parsed ends the handler
            // before any row is read.
            int rowIndex = -1;
            int workflowMapId = -1;
            
            // A non-numeric argument (e.g. a paging or sorting command) selects no row.
            if (!int.TryParse((e.CommandArgument as string), out rowIndex))
                rowIndex = -1;
            if (rowIndex == -1)
                return;
            
            //get the row
            workflowMapId = int.Parse(grdItems.Rows[rowIndex].Cells[0].Text);

            // Any command other than LoadScreen is treated as a delete of the row's mapping.
            if (e.CommandName == "LoadScreen")
            {
                ShowPopup(workflowMapId);
            }
            else
            {
                //delete if we are deleting    
                WorkflowTypeMap tblWorkflowMap = new WorkflowTypeMap();
                tblWorkflowMap.DeleteByWorkflowMapId(workflowMapId);

                WriteValidationMsg(resultMsg, "The workflow mapping has successfully been deleted");

                //rebind the settings
                grdItems.DataSource = WorkflowTypeMap.WorkflowMapping;
                grdItems.DataBind();
            }
        }

        private void ShowPopup(int workflowMapId)
        {
            // Ids of zero or below, such as the -1 from btnAddType_Click, leave the cleared fields
            // as they are and open an empty popup.
            if (workflowMapId > 0)
            {
                //load the existing key data
                WorkflowDS.tblWorkflowTypeMapRow typeMap;
                typeMap = WorkflowTypeMap.GetById(workflowMapId);

                txtBusObj.Text = typeMap.BusinessObject;
                txtExternalType.Text = typeMap.ExternalType;
                cboWorkflowType.SelectedValue = typeMap.WorkflowType;
                chkRejection.Checked = typeMap.RejectCommentsReq;

                // Storing the id in the hidden field lets the later save postback know which
                // record it is editing.
                ctlHidden.Value = typeMap.WorkflowMapId.ToString(); 
                
            }

            //show modal popup
            MappingPopup.Show();
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            List<ValidationMsg> validationMsg;
            int workflowMapId = -1;

            try
            {
                // validate the screen
                Validate(this);
                // When validation fails, the popup's message area shows the collected messages and
                // nothing is saved.
                if (this.HasValidationMessages)
                {
                    WriteValidationMsg(messages, string.Empty);
                    return;
                }


                WorkflowTypeMap workflowMap = new WorkflowTypeMap();

                //create a new setting or update an existing one
                if (ctlHidden.Value != string.Empty)
                    workflowMapId = int.Parse(ctlHidden.Value);

                // For example, a hidden value of '12' loads mapping 12, copies the screen values
                // onto it and updates it. An empty value leaves the id at -1 and inserts a new
                // mapping, parsing the selected type name into WorkflowTypeEnum.
                if (workflowMapId > 0)
                {
                    WorkflowDS.tblWorkflowTypeMapRow typeMap;
                    typeMap = WorkflowTypeMap.GetById(workflowMapId);
                    typeMap.WorkflowType = cboWorkflowType.SelectedValue;
                    typeMap.BusinessObject = txtBusObj.Text;
                    typeMap.ExternalType = txtExternalType.Text;
                    typeMap.RejectCommentsReq = chkRejection.Checked;
                    validationMsg = workflowMap.Update(typeMap);

                }
                else
                    validationMsg = workflowMap.Insert((WorkflowTypeEnum) Enum.Parse(typeof(WorkflowTypeEnum), cboWorkflowType.SelectedValue), txtBusObj.Text, txtExternalType.Text, chkRejection.Checked);


                //re-populate grid
                ValidationMessages = validationMsg;
                grdItems.DataSource = WorkflowTypeMap.WorkflowMapping;
                grdItems.DataBind();

                // reset cache so settings take effect immediately
                global::BLayer.CacheEngine.ResetCache();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and shown as a page error rather than rethrown.
                logger.ErrorException(ex.Message, ex);
                AddError(ex.Message);
            }
            finally
            {
                // The finally block runs on every path, the early validation return included, so
                // it always writes the message area and re-shows the popup. The text depends only
                // on whether workflowMapId stayed below zero.
                WriteValidationMsg(messages, workflowMapId < 0 ? "The workflow mapping has successfully been created" : "the workflow mapping has successfully been updated");
                MappingPopup.Show();
            }
        }

        /// <summary>
        /// Stores the switch as the string 'true' or 'false' and reports success together with any
        /// existing ValidationMessages.
        /// </summary>
        protected void cmdSave_Click(object sender, EventArgs e)
        {
            //save settings
            SystemSetting.UpdateSetting(SystemSetting.SettingKeyBoolean.KnownWorkflowTypesOnly, cboKnownWorkflowTypesOnly.SelectedValue == "Yes" ? "true" : "false");
            WriteValidationMsg(resultMsg, ValidationMessages, "The settings were saved successfully");
        }
    }
}
